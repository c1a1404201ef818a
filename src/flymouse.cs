/*
 * Moves a bat that patrols around its spawn point and chases the player while the player is inside
 * this object's BoxCollider2D bounds. Update either chases the player with moveTo or, outside
 * those bounds, keeps heading to the current roam destination. When priority is false it asks
 * roamAround for a new one. priority is the shared flag between these steps: roamAround sets it,
 * moveTo clears it on arrival, and Update reads it to choose between moving and picking a target.
 * rebirth_flymouse restores the bat after a death.
 */
using UnityEngine;

public class flymouse : MonoBehaviour {
	public BoxCollider2D limitB;
	public CircleCollider2D limitBounds;
	public CircleCollider2D internLimitBounds;
	public float limitX = 5.0f;
	public float limitY = 5.0f;
	private GameObject player;
	private bool playerTroll;
	private bool priority;
	private bool[] geneCheck;
    public bool isDead;
    private Vector3 destination;
    [HideInInspector]public Vector2 origin;
	private Vector2 speed;
	private Rigidbody2D rgbd;

    // Use this for initialization
    void Start () {
		
		this.GetComponent<Animation> ().Play ("bat");
		player = GameObject.Find ("poule(Clone)");
		origin = new Vector2 (this.transform.position.x, this.transform.position.y);
		speed = new Vector2 (0.01f,0.01f);
		geneCheck = new bool[2];
		geneCheck [0] = false;
		geneCheck [1] = false;
	}

	/// <summary>
	/// Moves toward (toGoX, toGoY) by the given step on each axis. An axis within one step of the
	/// target lands on it, which keeps the bat from shaking around the target.
	/// </summary>
	void moveTo (float toGoX, float toGoY, float moveValueX, float moveValueY){
        float x = transform.position.x;
        float y = transform.position.y;

        // Sets the speed that Update passes to later patrol calls, so the patrol runs faster after
        // a chase until roamAround clears playerTroll.
        if (playerTroll)
			speed = new Vector2 (0.03f,0.03f);
		else
			speed = new Vector2 (0.015f,0.015f);
        if (toGoX < x)
			moveValueX *= -1.0f;
        if(toGoY < y)
			moveValueY *= -1.0f;
		// Example at 60 fps (deltaTime 1/60): a step of 0.015 moves 0.015 per frame. With 0.01
		// left, moveValueX becomes 0.01, and the next line lands exactly on the target.
		if (Mathf.Abs (toGoX - x) <= Mathf.Abs (moveValueX) * Time.deltaTime * 60f)
			moveValueX = (toGoX - x) / (Time.deltaTime * 60f);
		if (Mathf.Abs (toGoY - y) <= Mathf.Abs (moveValueY) * Time.deltaTime * 60f)
			moveValueY = (toGoY - y) / (Time.deltaTime * 60f);
        
		x += moveValueX* Time.deltaTime * 60f;
		y += moveValueY* Time.deltaTime * 60f;

        transform.position = new Vector2(x, y);

		// Arrival is tested on positions rounded to 2 decimals. Clearing priority makes the next
		// Update call roamAround for a fresh destination.
		if (System.Math.Round (this.transform.position.x,2) == System.Math.Round (destination.x,2)) {
			if (System.Math.Round (this.transform.position.y,2) == System.Math.Round (destination.y,2)) {
				priority = false;
			}
		}
	}
	/// <summary>
	/// Picks a random offset whose x and y each have a magnitude of at least 0.9, redrawing an axis
	/// until it does. An axis whose target lies within 0.5 of the current position is zeroed, so
	/// the bat returns to the origin on that axis.
	/// </summary>
	void roamAround(){
		Vector2 target = Random.insideUnitCircle;
        while(Mathf.Abs(target.x) < 0.9f )
			target.x = Random.insideUnitCircle.x;
		while (Mathf.Abs(target.y) < 0.9f )
			target.y = Random.insideUnitCircle.y;
		if (Mathf.Abs ((float)(System.Math.Round (this.transform.position.x, 3) - System.Math.Round (target.x + origin.x, 3))) < 0.5f)
			target.x = 0.0f;
		if (Mathf.Abs ((float)(System.Math.Round (this.transform.position.y, 3) - System.Math.Round (target.y + origin.y, 3))) < 0.5f)
			target.y = 0.0f;
		if (Mathf.Abs ((float)(System.Math.Round (target.x + origin.x, 3) - System.Math.Round (this.transform.position.x, 3))) < 0.5f)
			target.x = 0.0f;
		if (Mathf.Abs ((float)(System.Math.Round (target.y + origin.y, 3) - System.Math.Round (this.transform.position.y, 3))) < 0.5f)
			target.y = 0.0f;
        // Offsets are taken from origin, so the patrol stays around the spawn point and does not
        // drift from the current position.
        target += origin;

		destination = target;
		priority = true;
		// Ends the chase speed. The next moveTo call sets speed back to 0.015.
		playerTroll = false;
	}

	// Update is called once per frame
	void Update () {
        if (player == null)
            player = GameObject.Find("poule(Clone)");
        // The bat freezes while there is no player, while it is dead, while the player is dead,
        // paused or stopped, or while the time scale is zero.
        if (player == null || isDead == true || player.GetComponent<update_info>().death == true
            || player.GetComponent<update_info>().paused == true || player.GetComponent<update_info>().stop == true || Time.timeScale == 0)
            return ;
			// These four nested tests check that the player is strictly inside this object's
			// BoxCollider2D bounds. Each else branch handles one way of being outside them.
			if (player.transform.position.x > this.GetComponent<BoxCollider2D> ().bounds.min.x) {
				if (player.transform.position.y > this.GetComponent<BoxCollider2D> ().bounds.min.y) {
					if (player.transform.position.x < this.GetComponent<BoxCollider2D> ().bounds.max.x) {
						if (player.transform.position.y < this.GetComponent<BoxCollider2D> ().bounds.max.y) {	
							moveTo (player.transform.position.x, player.transform.position.y, 0.015f, 0.015f);
							// Within internLimitBounds.radius horizontally, a second moveTo adds a
							// further 0.005 step in the same frame.
							if (Mathf.Abs (this.transform.position.x - player.transform.position.x) <= internLimitBounds.radius)
								moveTo (player.transform.position.x, player.transform.position.y, 0.005f, 0.005f);
							playerTroll = true;
						}else if (priority)
							moveTo (destination.x, destination.y, speed.x, speed.y);
						else if (!priority)
							roamAround ();
					}else if (priority)
						moveTo (destination.x, destination.y, speed.x, speed.y);
					else if (!priority)
						roamAround ();
				}else if (priority)
					moveTo (destination.x, destination.y, speed.x, speed.y);
				else if (!priority)
					roamAround ();
			}else if (priority)
				moveTo (destination.x, destination.y, speed.x, speed.y);
			else if (!priority)
				roamAround ();
    }
    /// <summary>
    /// The Rigidbody2D is fetched on first use. Each call negates the vertical scale, so two calls
    /// give back the starting orientation.
    /// </summary>
    public void rebirth_flymouse() {
        if (!rgbd) {
            rgbd = GetComponent<Rigidbody2D>();
        }
        GetComponent<BoxCollider2D>().enabled = true;
        isDead = false;
        GetComponent<Animation>().enabled = true;
		BoxCollider2D[] bc2d = GetComponentsInChildren<BoxCollider2D>();
		foreach (BoxCollider2D t in bc2d) {
			t.enabled = true;
		}
		rgbd.gravityScale = 0;
		rgbd.velocity = Vector2.zero;
		GetComponent<SpriteRenderer>().sortingOrder = 5;
		transform.localScale = new Vector2(transform.localScale.x,-transform.localScale.y);
    }


}
