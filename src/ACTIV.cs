/// <summary>
/// The jetpack's animation states, passed to jetpack.play_all_anim.
/// </summary>
public enum ACTIV {
	ACTIV,
	DESACTIV,
	END_ACTIV
}
