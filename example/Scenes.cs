// The four scenes as their scene files would hold them: the objects, their scripts with their
// Inspector values, and the prefabs that the scripts instantiate. Textures are blank placeholders
// and clips are named assets.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The name of the scene built last. It is set before the switch, so an unknown name still
    /// overwrites it before throwing.
    /// </summary>
    public static string current;
    /// <summary>
    /// Counts the builds, including the first. Program and the tests compare it before and after a
    /// command to detect a reload.
    /// </summary>
    public static int loads;

    public static void Load(string name)
    {
        // Host.Load calls this builder, so a later LoadLevel from a script rebuilds its scene
        // through the same Build method.
        Host.levels = Build;
        Host.Load(name);
    }

    static void Build(string name)
    {
        current = name;
        loads++;
        switch (name)
        {
            case "menu": Menu(); break;
            case "GEOMETRYdash": GeometryDash(); break;
            case "donttouchspikes": DontTouchSpikes(); break;
            case "simulator": Simulator(); break;
            // An unknown scene name throws ArgumentException out of Host.Load, after loads has
            // already been incremented.
            default: throw new ArgumentException("no scene " + name);
        }
    }

    static void Menu()
    {
        // The screen size must be set before Add runs, because Add sizes its placeholder textures
        // from Screen.width and Screen.height.
        Screen.width = 480;
        Screen.height = 800;
        var camera = Obj("camara");
        camera.AddComponent<AudioSource>();
        Add<sonidoCamara>(camera);
        var menu = Add<MenuOngui>(camera);
        menu.areaWidth = 480;
        menu.areaHeight = 800;
        menu.anchoBoton = 400;
        menu.altoBoton = 80;
        menu.nivelToRetry = "GEOMETRYdash";
        menu.salirDirectamente = true;
        // A prefab stays out of the scene. The Renderer and both URL scripts added below are
        // copied into every clone that Instantiate makes.
        menu.publicidad = Host.Prefab("publicidad");
        menu.publicidad.AddComponent<Renderer>();
        var image = menu.publicidad.AddComponent<pruebaImagenDeURL>();
        // Only the host part of the script's default URL is swapped. Its path and query survive,
        // so the tests' local server must answer those exact paths.
        image.url = Advert(image.url);
        var text = menu.publicidad.AddComponent<pruebaTextoDeURL>();
        text.url = Advert(text.url);
    }

    // The advert's path on the host that ADVERT_HOST names, this machine unless set.
    static string Advert(string url) =>
        "http://" + (Environment.GetEnvironmentVariable("ADVERT_HOST") ?? "127.0.0.1") + new Uri(url).PathAndQuery;

    static void GeometryDash()
    {
        Screen.width = 800;
        Screen.height = 480;
        var gui = Add<GUIgeometry>(Obj("GUI"));
        gui.areaWidth = 800;
        gui.areaHeight = 480;
        gui.salirDirectamente = true;
        Sounds();
        // The tag "jugador" is what Program.Touch looks for to find the player.
        var cubo = Solid("cubo", "jugador");
        cubo.transform.position = new Vector3(-56.96504f, 0.6305921f, -6.601895f);
        cubo.AddComponent<Rigidbody>();
        var runner = cubo.AddComponent<cuboCorredor>();
        // Effects are prefabs with a destruirEn lifetime: 2 seconds for caquita and 1 second for
        // explo.
        runner.caquita = Effect("caquita", 2);
        runner.explo = Effect("explo", 1);
        Obj("camara").AddComponent<camaraSigueJugador>();
        Solid("obstaculo", "obstaculo");
        Solid("premio", "premio");
        Solid("finalPista", "finalPista");
    }

    static void DontTouchSpikes()
    {
        Screen.width = 480;
        Screen.height = 800;
        var gui = Add<GUIpajarito>(Obj("GUI"));
        gui.areaWidth = 480;
        gui.areaHeight = 800;
        gui.salirDirectamente = true;
        Sounds();
        // Each edge gets its own spike objects through Edge, and one flag says which side it is.
        Edge("bordeIzquierdo").soyBordeIzquierdo = true;
        Edge("bordeDerecho").soyBordeDerecho = true;
    }

    static void Simulator()
    {
        Screen.width = 800;
        Screen.height = 480;
        var gui = Add<GUIsimulator>(Obj("GUI"));
        gui.areaWidth = 800;
        gui.areaHeight = 480;
        gui.againHacia = "simulator";
        gui.salirDirectamente = true;
        Sounds();
        var player = Solid("jugador", "jugador");
        player.AddComponent<CONTROLEScompu>();
        player.AddComponent<JUGADOR>();
        // The orbit camera and the follower both hold the player's Transform itself, so they track
        // it live.
        Obj("camara").AddComponent<MouseOrbit>().target = player.transform;
        Obj("sombra").AddComponent<FollowTransform>().targetTransform = player.transform;
        Crash("auto").soyAuto = true;
        Crash("hombre").soyHombre = true;
        Crash("mujer").soyMujer = true;
        Crash("bomberos").soyCosoBomberos = true;
        // A loose body with a Collider and a Rigidbody, for the push and checkpoint tests.
        Solid("caja").AddComponent<Rigidbody>();
        Animal("rhino").soyRhino = true;
        Animal("elefante").soyElefante = true;
        var lamp = Obj("luz");
        lamp.AddComponent<Light>();
        lamp.AddComponent<luz>();
        Obj("molino").AddComponent<rotacion>();
        // The checkpoint's burst is a 1 second explo prefab, separate from the runner's.
        Solid("checkpoint").AddComponent<explotaCheckpoint>().explo = Effect("explo", 1);
    }

    static void Sounds()
    {
        // One object carries both the AudioSource and the sonidos script, whose clip fields Add
        // fills.
        var sounds = Obj("sonidos");
        sounds.AddComponent<AudioSource>();
        Add<sonidos>(sounds);
    }

    static manejadorBordes Edge(string name)
    {
        // Every GameObject field of manejadorBordes gets a new object named after the edge and the
        // field. The field pinche3 on bordeIzquierdo becomes "bordeIzquierdo pinche3".
        var edge = Obj(name).AddComponent<manejadorBordes>();
        // GetFields() with no flags returns public fields, both static and instance.
        foreach (var field in typeof(manejadorBordes).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(edge, Obj(name + " " + field.Name));
        return edge;
    }

    static objetosChocables Crash(string name)
    {
        var crash = Solid(name).AddComponent<objetosChocables>();
        // The explosion prefab has a 1 second lifetime and also carries the explosion script, so
        // each clone carries both.
        crash.explosion = Effect("explosion", 1);
        crash.explosion.AddComponent<explosion>();
        // These three prefabs get no destruirEn, so their clones stay until something else removes
        // them.
        crash.fuego = Host.Prefab("fuego");
        crash.sangre = Host.Prefab("sangre");
        crash.agua = Host.Prefab("agua");
        return crash;
    }

    static animacionScript Animal(string name)
    {
        var animal = Obj(name);
        // The Animation component is added before the script, so the script can reach it from its
        // first frame.
        animal.AddComponent<Animation>();
        return animal.AddComponent<animacionScript>();
    }

    static GameObject Effect(string name, float seconds)
    {
        var effect = Host.Prefab(name);
        // The lifetime in seconds goes into the script's field i.
        effect.AddComponent<destruirEn>().i = seconds;
        return effect;
    }

    /// <summary>
    /// The tag stays null unless given. The GameObject constructor puts the object straight into
    /// Host.scene.
    /// </summary>
    static GameObject Obj(string name, string tag = null) => new GameObject(name) { tag = tag };

    static GameObject Solid(string name, string tag = null)
    {
        var solid = Obj(name, tag);
        // The Collider is what lets Program.Touch pick the object and pass it to the scripts'
        // handlers.
        solid.AddComponent<Collider>();
        return solid;
    }

    // A script with each of its clip, texture and skin slots filled by an asset named after the slot.
    static T Add<T>(GameObject g) where T : Component, new()
    {
        var script = g.AddComponent<T>();
        // Fields are matched by exact declared type, so a Texture2D field is not filled. Public
        // static fields of these types are filled as well.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            else if (field.FieldType == typeof(Texture))
                field.SetValue(script, new Texture2D(Screen.width, Screen.height) { name = field.Name });
            else if (field.FieldType == typeof(GUISkin))
                field.SetValue(script, new GUISkin { name = field.Name });
        return script;
    }
}
