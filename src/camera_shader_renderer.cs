/*
 * Runs the screen through the effect material as an image effect, only in levels 50 to 68.
 */
using UnityEngine;

public class camera_shader_renderer : MonoBehaviour {

    public Material effect;

    int level;
    void Awake()
    {
        // Reads the second space-separated word as the number: "Level 55" gives 55.
        level = int.Parse(PlayerPrefs.GetString("nameOfLevel").Split(new char[] { ' ' })[1]);
        if (level < 50 || level > 68)
            this.enabled = false;
        effect.SetFloat("_Magnitude", 0.003f);
    }
    // Called by camera to apply image effect
    void OnRenderImage(RenderTexture src, RenderTexture dst)
    {

        if (effect != null)
            Graphics.Blit(src, dst, effect);
    }
}
