/*
 * When a collider named roues enters while the snail is alive, this plays the death sound and
 * particles, bounces the player with moving.jump(0, 700), plays the Escargot clip, disables the
 * kill_play collider and sets my_death. Five seconds later revive stops shooting and plays
 * Escargot_out. It leaves my_death and kill_play as they are; escargor_move.reset restores both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Escargor_hit : MonoBehaviour
{
    escargor_move escargot;
    Animator anime;
    BoxCollider2D kill_play;
    public GameObject parent;

    void Start()
    {
        escargot = transform.parent.GetComponent<escargor_move>();
        kill_play = transform.parent.Find("kill_play").GetComponent<BoxCollider2D>();
        anime = transform.parent.GetComponent<Animator>();
    }
    void OnTriggerEnter2D(Collider2D colid)
    {
        if (colid.gameObject.name == "roues" && !escargot.my_death)
        {
            GameObject.Find("music").GetComponent<music>().escargor_death();
            colid.gameObject.GetComponent<particule>().dead_ennemis();
            colid.gameObject.GetComponent<roue_player>().player.GetComponent<moving>().jump(0, 700);
            anime.speed = 1;
            anime.Play("Escargot");
            kill_play.enabled = false;
            // my_death blocks repeat hits, stops movement and keeps the detector from starting
            // shots.
            escargot.my_death = true;
            StartCoroutine(revive());
        }
    }
    IEnumerator revive()
    {
        yield return new WaitForSeconds(5);
        escargot.stop_shot();
        anime.Play("Escargot_out");
    }
}
