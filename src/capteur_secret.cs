/*
 * Each physics step checks whether the elem point overlaps the is_secret layers, and Update uses
 * the result to call update_info.desact during a short window after the overlap ends.
 */
using UnityEngine;

public class capteur_secret : MonoBehaviour
{
    #region VARIABLES
    public Transform elem;
    public bool secret;
    public LayerMask is_secret;
    private float delay;

    private float rayon = 0.2f;
    #endregion

    #region METHODS
    void FixedUpdate()
    {
        secret = Physics2D.OverlapCircle(elem.position, rayon, is_secret);
    }
    void Update()
    {
        if (gameObject == null)
        {
            return;
        }
        //permet de désactiver l'animation du jet pack à cause du contraire droit et gauche.
        if (!secret)
        {
            // delay counts seconds spent outside the secret zone. desact runs on every frame
            // between 0.35 s and 0.6 s, and the clamp at 10 keeps the count from growing without
            // bound.
            delay += Time.deltaTime % 60;
            if (delay > 0.35f && delay < 0.6f)
            {
                GetComponent<update_info>().desact();
            }
            if (delay > 10f)
            {
                delay = 10f;
            }
        }
        if (secret)
        {
            delay = (int)TOUT.ZERO;
        }
    }
    #endregion
}
