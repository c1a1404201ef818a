using UnityEngine;

/// <summary>
/// The sound effects of a level, on the object "music": each method plays its own clip on the
/// object's AudioSource. The jetpack sounds loop on the source's clip until a caller clears it;
/// the others are played once.
/// </summary>
public class music : MonoBehaviour {

	public AudioClip allground_on_clip;
	public AudioClip ampoule_on_clip;
	public AudioClip arbalete_shot_clip;
	public AudioClip bee_fly_clip;
	public AudioClip bumper_clip;
	public AudioClip buoy_up_clip;
	public AudioClip coin_1;
	public AudioClip coin_2;
	public AudioClip collect_maillet_clip;
	public AudioClip death_enemy_clip;
	public AudioClip death_fire_clip;
	public AudioClip death_hit_clip;
	public AudioClip death_oxygene_clip;
	public AudioClip descente_plat_clip;
	public AudioClip ding_cp_clip;
	public AudioClip door_end_open_clip;
	public AudioClip elevator_loop_clip;
	public AudioClip enemy_lava_clip;
	public AudioClip escargor_death_clip;
	public AudioClip escargor_shot_clip;
	public AudioClip gargouille_cm_clip;
	public AudioClip ground_switch_clip;
	public AudioClip jetpack_fuel_clip;
	public AudioClip jetpack_in_out_clip;
	public AudioClip jetpack_left_clip;
	public AudioClip jetpack_right_clip;
	public AudioClip jump_ressort_clip;
	public AudioClip jump_sound_clip;
	public AudioClip key_altar_clip;
	public AudioClip key_collect_clip;
	public AudioClip kill_enemy_clip;
	public AudioClip maillet_choc_clip;
	public AudioClip mechanical_bridge_clip;
	public AudioClip parachute_open_clip;
	public AudioClip pira_excla_clip;
	public AudioClip power_take_clip;
	public AudioClip[] rubis;                   // one sound per ruby, in the order they are collected
	public AudioClip second_jump_clip;
	public AudioClip secret_appear_clip;
	public AudioClip secret_disappear_clip;
	public AudioClip spider_fall_clip;
	public AudioClip sub_accel2_clip;
	public AudioClip sub_prop_clip;
	public AudioClip thunder_solo_clip;
	public AudioClip tuyau_in_clip;
	public AudioClip tuyau_out_clip;
	public AudioClip tuyau_turn_clip;
	public AudioClip unlock_door_clip;
	public AudioClip water_in_clip;
	public AudioClip water_jump_clip;
	public AudioClip water_out_clip;
	public AudioClip water_wheel_clip;

	private AudioSource audio_source;

	// Awake, not Start: lav_man plays its sound from its own Start.
	void Awake () {
		audio_source = GetComponent<AudioSource>();
		// A Sound value of 0 means sound on; any other value mutes.
		audio_source.mute = PlayerPrefs.GetInt("Sound") != 0;
	}

	private void play (AudioClip clip) {
		audio_source.PlayOneShot(clip);
	}

	/// <summary>
	/// For the sounds asked for on every frame (the wasp nearby, the air stream): the clip is
	/// started only when the source is not already playing it, so it repeats while asked for and
	/// ends once the calls stop.
	/// </summary>
	private void play_held (AudioClip clip) {
		if (audio_source.clip == clip && audio_source.isPlaying)
			return;
		audio_source.clip = clip;
		audio_source.loop = false;
		audio_source.Play();
	}

	/// <summary>
	/// The jetpack's thrust: loops on the source's clip; input and jetpack stop it by clearing
	/// loop and clip, or with Stop.
	/// </summary>
	private void play_loop (AudioClip clip) {
		audio_source.clip = clip;
		audio_source.loop = true;
		audio_source.Play();
	}

	public void allground_on () { play(allground_on_clip); }
	public void ampoule_on () { play(ampoule_on_clip); }
	public void arbalete_shot () { play(arbalete_shot_clip); }
	public void bee_fly () { play_held(bee_fly_clip); }
	public void bumper () { play(bumper_clip); }
	public void buoy_up () { play(buoy_up_clip); }
	// which is 0 or 1 (Random.Range(0, 2)).
	public void coin_collect (int which) { play(which == 0 ? coin_1 : coin_2); }
	public void collect_maillet () { play(collect_maillet_clip); }
	public void death_enemy () { play(death_enemy_clip); }
	public void death_fire () { play(death_fire_clip); }
	public void death_hit () { play(death_hit_clip); }
	public void death_oxygene () { play(death_oxygene_clip); }
	public void descente_plat () { play(descente_plat_clip); }
	public void ding_cp () { play(ding_cp_clip); }
	public void door_end_open () { play(door_end_open_clip); }
	public void elevator_loop () { play_held(elevator_loop_clip); }
	public void enemy_lava () { play(enemy_lava_clip); }
	public void escargor_death () { play(escargor_death_clip); }
	public void escargor_shot () { play(escargor_shot_clip); }
	public void gargouille_cm () { play(gargouille_cm_clip); }
	public void ground_switch () { play(ground_switch_clip); }
	public void jetpack_fuel () { play(jetpack_fuel_clip); }
	public void jetpack_in_out () { play(jetpack_in_out_clip); }
	public void jetpack_left () { play_loop(jetpack_left_clip); }
	public void jetpack_right () { play_loop(jetpack_right_clip); }
	public void jump_ressort () { play(jump_ressort_clip); }
	public void jump_sound () { play(jump_sound_clip); }
	public void key_altar () { play(key_altar_clip); }
	public void key_collect () { play(key_collect_clip); }
	public void kill_enemy () { play(kill_enemy_clip); }
	public void maillet_choc () { play(maillet_choc_clip); }
	public void mechanical_bridge () { play(mechanical_bridge_clip); }
	public void parachute_open () { play(parachute_open_clip); }
	public void pira_excla () { play(pira_excla_clip); }
	public void power_take () { play(power_take_clip); }
	// index is the ruby's rank, from 0 for the first one.
	public void rubis_1 (int index) { play(rubis[index]); }
	public void second_jump () { play(second_jump_clip); }
	public void secret_appear () { play(secret_appear_clip); }
	public void secret_disappear () { play(secret_disappear_clip); }
	public void spider_fall () { play(spider_fall_clip); }
	public void sub_accel2 () { play(sub_accel2_clip); }
	public void sub_prop () { play(sub_prop_clip); }
	public void thunder_solo () { play(thunder_solo_clip); }
	public void tuyau_in () { play(tuyau_in_clip); }
	public void tuyau_out () { play(tuyau_out_clip); }
	public void tuyau_turn () { play(tuyau_turn_clip); }
	public void unlock_door () { play(unlock_door_clip); }
	public void water_in () { play(water_in_clip); }
	public void water_jump () { play(water_jump_clip); }
	public void water_out () { play(water_out_clip); }
	public void water_wheel () { play(water_wheel_clip); }
}
