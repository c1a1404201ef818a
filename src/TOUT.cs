/// <summary>
/// Numbers by their French names, used as indices and constants: (int)TOUT.UN is 1.
/// </summary>
public enum TOUT {
	ZERO = 0,
	UN,
	DEUX,
	TROIS,
	QUATRE,
	CINQ,
	SIX,
	SEPT,
	HUIT,
	NEUF,
	DIX,
	ONZE,
	DOUZE,
	TREIZE,
	QUATORZE,
	QUINZE = 15
}
