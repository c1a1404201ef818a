using UnityEngine;

/// <summary>
/// The player prefab "poule" that porte_began spawns as "poule(Clone)": its scripts, body and
/// colliders on layer 11, and the children that the scripts look up by name, by index (corp first,
/// corp/roues second under corp, waterWheel 13th) and through their fields.
/// </summary>
public static class PlayerPrefab
{
    public const int Layer = 11;

    static GameObject Sprite(string name, GameObject parent, bool shown = false, float x = 0f, float y = 0f)
    {
        return Make.Obj(name, parent, x, y).Has<SpriteRenderer>(r => r.enabled = shown);
    }

    public static GameObject Build()
    {
        GameObject poule = Make.Obj("poule").Scaled(0.7f, 0.7f);
        poule.With<Rigidbody2D>(r => { r.gravityScale = 2f; r.mass = 2f; r.freezeRotation = true; });
        poule.Box(0.8f, 1f);
        // The edge at the feet is off (death switches it off too): on, each trigger that the player
        // enters would also hear it as a second "poule(Clone)", and the jetpack station toggles twice.
        poule.With<EdgeCollider2D>(e => { e.points = new[] { new Vector2(-0.4f, -0.5f), new Vector2(0.4f, -0.5f) }; e.enabled = false; });
        // Its clip at the exit, once the door is up, turns it to its ending pose (player_sprite.active_ending).
        poule.With<Animation>().AddClip(Make.Clip("end_lvl", 0.8f, false, (0.1f, "active_ending")), "end_lvl");

        // corp: child 0 holds the stomp particles; child 1 "roues" the wheels, whose first child
        // moving flips and whose "roue" death hides.
        GameObject corp = Make.Obj("corp", poule);
        GameObject particules = Make.Obj("particules", corp).Has<ParticleSystem>();
        particules.With<particule>(p => p.ennemis_dead = particules);
        GameObject roues = Make.Obj("roues", corp);
        roues.With<EdgeCollider2D>(e => e.points = new[] { new Vector2(-0.3f, -0.5f), new Vector2(0.3f, -0.5f) });
        roues.With<roue_player>(r => r.player = poule);
        roues.With<particule>(p => p.ennemis_dead = particules);
        GameObject roue = Sprite("roue", roues, true);
        roue.With<roue_rotation>(r => r.player = poule);
        Make.Obj("effectForWheel", roues).Has<ParticleSystem>();
        GameObject tete = Sprite("tete", corp, true);
        GameObject corps = Sprite("corps", corp, true);
        GameObject bouche = Sprite("bouche", corp, true);
        GameObject ba = Sprite("ba", corp, true);

        GameObject face = Sprite("face", poule, true);
        GameObject main = Sprite("main", poule);
        GameObject minijet = Sprite("minijet", poule);
        Make.Obj("flammes", minijet).Off();
        GameObject parachute = Sprite("parachute", poule);
        GameObject parachuteOff = Sprite("parachute_off", poule);
        GameObject bouee = Sprite("bouee", poule);
        GameObject divingSuit = Sprite("divingSuit", poule);
        GameObject subMarin = Sprite("subMarin", poule);
        subMarin.Box(1f, 0.8f).enabled = false;
        Make.Obj("bubbuleSubMarine", subMarin).Has<ParticleSystem>();
        GameObject jetPack = Sprite("jet_pack", poule);
        Make.Obj("smoke_L", jetPack, -0.3f, -0.3f).Has<ParticleSystem>().Off();
        Make.Obj("smoke_R", jetPack, 0.3f, -0.3f).Has<ParticleSystem>().Off();
        Sprite("deathIncinerated", poule);
        Make.Obj("DetectorAmpoule", poule).Box(0.8f, 1f, true);
        Transform secret = Make.Obj("secret", poule).Box(0.8f, 1f, true).transform;
        GameObject waterWheel = Sprite("waterWheel", poule);
        waterWheel.With<waterWheelRotation>(w => w.player = poule);
        GameObject light = Make.Obj("Light", poule).Has<Light>();
        light.With<light_variations>(l => { l.min = 0.8f; l.max = 1.2f; l.speed = 1f; });
        light.With<Ambiance_Light>();
        Make.Obj("speed_effect", poule).Off();
        GameObject yeuxDroit = Sprite("yeux_droit", poule);
        GameObject yeuxGauche = Sprite("yeux_gauche", poule);
        GameObject endingLvl = Sprite("ending_lvl", poule);
        GameObject cp = Sprite("cp", poule);
        GameObject subFace = Sprite("SubFace", poule);

        // Sensors: the ground circle at the feet, the water circle, the wall circles in front.
        GameObject sol = Make.Obj("sol", poule, 0f, -0.5f);
        GameObject mer = Make.Obj("mer", poule);
        GameObject capteurEau = Make.Obj("capteur_eau", poule, 0f, 0.3f);
        GameObject capteur = Make.Obj("capteur", poule, 0.45f, 0f);
        GameObject capteurSub = Make.Obj("capteur_sub", poule, 0.55f, 0.2f);
        GameObject capteurSub2 = Make.Obj("capteur_sub2", poule, 0.55f, -0.2f);

        // The movement values the prefab holds: a run of 0.05 a frame (3 units a second, the speed
        // that capteur_stop gives back after a wall and update_info.speedEarth names) and a jump
        // force of 800 (about 1.1 units high at the gravity 3 of a run; a bumper gives 1250).
        poule.With<update_info>(u => { u.sol = sol.transform; u.is_sol = (1 << 10) | (1 << 12); u.vitesse = 0.05f; });
        poule.With<f_etat>();
        poule.With<input>();
        poule.With<input_poule>(i =>
        {
            i.saut = 800;
            i.parachute = parachute.GetComponent<SpriteRenderer>();
            i.para_off = parachuteOff.GetComponent<SpriteRenderer>();
            i.divingSuit = divingSuit.GetComponent<SpriteRenderer>();
            i.waterWheel = waterWheel.GetComponent<SpriteRenderer>();
            i.bouee = bouee.GetComponent<SpriteRenderer>();
            i.minijet = minijet.GetComponent<SpriteRenderer>();
            i.subMarin = subMarin.GetComponent<SpriteRenderer>();
            i.roue = roue.GetComponent<SpriteRenderer>();
        });
        poule.With<parachute>();
        poule.With<moving>();
        poule.With<minijp>();
        poule.With<choice_update>();
        poule.With<item_map>();
        poule.With<pouvoir>();
        poule.With<water_info>(w => { w.mer = mer.transform; w.capteur_mer = 1 << LayerMask.NameToLayer("Water"); });
        poule.With<water_input>(w => { w.capteur_eau = capteurEau.transform; w.mur = 1 << (int)MyLayers.MUR; });
        poule.With<scaphandre>();
        poule.With<normal>();
        poule.With<bouee>();
        poule.With<moveOnWater>();
        poule.With<WaterJump>();
        poule.With<ResetStats>();
        poule.With<GestionLifeBar>();
        poule.With<GestionSpeed>();
        poule.With<jumpForce>();
        poule.With<began_player>();
        poule.With<player_sprite>(p =>
        {
            p.parachute = parachute; p.parachute_off = parachuteOff; p.face = face; p.bouee = bouee;
            p.roue = roue; p.miniJet = minijet; p.sous_marin = subMarin; p.jet_pack = jetPack;
            p.main = main; p.Scaphandre = divingSuit; p.yeux_droit = yeuxDroit; p.yeux_gauche = yeuxGauche;
            p.ending_lvl = endingLvl; p.cp = cp; p.SubFace = subFace;
        });
        poule.With<desact_sprite>(d => { d.corp = corps; d.tete = tete; d.bouche = bouche; d.ba = ba; d.roue = roue; });
        poule.With<move_tuyau>();
        poule.With<commun_anim>();
        poule.With<elevator>(e => e.main = main);
        poule.With<jetpack>();
        poule.With<sous_marin>();
        poule.With<stop_player>();
        poule.With<death>();
        poule.With<playerDeath>();
        poule.With<destroy>();
        poule.With<capteur_stop>(c =>
        {
            c.capteur = capteur.transform; c.capteur_sub = capteurSub.transform; c.capteur_sub2 = capteurSub2.transform;
            c.mur = 1 << (int)MyLayers.MUR;
        });
        poule.With<ending_player>();
        poule.With<capteur_secret>(c => { c.elem = secret; c.is_secret = 1 << CollectPrefabs.Secret; });

        foreach (Transform t in poule.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = Layer;
        return poule;
    }
}
