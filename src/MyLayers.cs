/// <summary>
/// The layers of walls and of the player (the ground is layer 10 and the pass-through platforms 12).
/// </summary>
public enum MyLayers {
	MUR = 8,
	PLAYER = 11
}
