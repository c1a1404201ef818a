/*
 * Moves a jellyfish up and down in a cycle. limitTopAndBot sets the up and down flags when the
 * jellyfish reaches the markers. When both flags are false, jellyAnim lets it coast upward while
 * decelerate shrinks to zero. After stopMedusor, counted in Update, reaches 25 frames at 60 fps,
 * it switches to down. medusorTwo is toggled every 100 frames at 60 fps as a two-frame animation.
 */
using UnityEngine;

public class jellyFish : MonoBehaviour {
	public SpriteRenderer medusorTwo;
	private float wait;
	private float decelerate = 0.021f;
	public bool down;
    public bool up = true;
	private float stopMedusor ;
	public bool stay = true;
    private GameObject player;
    private update_info update;

    public void add_player(GameObject elem)
    {
        player = elem;
    }
	void jellyAnim(){

		if (wait >= 100f) {
			medusorTwo.enabled = !medusorTwo.enabled;
			wait = 0;
		}
		if (up)
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + 0.021f* Time.deltaTime * 60f, 0f);
		else if (down)
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y - 0.011f* Time.deltaTime * 60f, 0f);
        else if (!up && !down)
        {
            // decelerate starts at 0.021 and loses 0.001 each frame, so the coast lasts roughly 21
            // frames.
            if (decelerate >= 0.0001)
            {

                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + decelerate * Time.deltaTime * 60f, 0f);
                decelerate -= 0.001f;
            }
            if (decelerate <= 0)
            {
                stay = false;
                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0f);
                if (stopMedusor >= 25)
                {
                    // Resets decelerate so that the next stop at the top coasts again.
                    down = true;
                    decelerate = 0.021f;
                    stopMedusor = 0;
                }
            }
        }
	}

    // Update is called once per frame
    void Update()
    {
        if (player == null || Time.timeScale.CompareTo(0) == 0)
            return ;
        // The update_info is cached and fetched again only when the player object changes.
        if (update == null || update.gameObject != player)
        {
            update = player.GetComponent<update_info>();
        }
        if (update != null && update.paused == true)
            return;
        if (decelerate <= 0)
            stopMedusor += 1f * Time.deltaTime * 60f;
        wait += 1f * Time.deltaTime * 60;
        jellyAnim();
    }
}
