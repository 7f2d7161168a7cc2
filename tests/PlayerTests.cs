/*
 * Tests the player-side components by building each one inactive, wiring its references,
 * activating it, and then driving it with joystick drags, button messages and key presses while
 * Frame and Run advance the engine clock. Results are read back from animator flags, audio play
 * counts, transforms, UI objects and PlayerPrefs. Walker and Paused build the setups that several
 * tests reuse. Heading turns a transform into a yaw angle so that turning can be checked as a
 * number. Each test starts from the reset world and unpaused state that the Scene constructor
 * sets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Scene
{
    /// <summary>
    /// Atan2 of forward x over forward z gives the yaw in radians, which is then converted to
    /// degrees. Facing +Z reads 0 and facing +X reads 90, so a turn to the right gives a positive
    /// heading.
    /// </summary>
    static float Heading(Transform t) => (float)(Math.Atan2(t.forward.x, t.forward.z) * 180 / Math.PI);

    static mobilecontrol Walker()
    {
        // The object stays inactive until the AudioSource is added and the references are wired,
        // so mobilecontrol finds them when it first activates.
        var go = Obj("Player", false);
        go.AddComponent<AudioSource>();
        var m = Wire<mobilecontrol>(go);
        go.SetActive(true);
        // One frame lets the component's start-up run before the test sends any input.
        Engine.Frame();
        return m;
    }

    /// <summary>
    /// playerAnim is non-public, so reflection reads it. If the field is renamed, GetField returns
    /// null and every test that uses this helper throws.
    /// </summary>
    static Animator Anim(mobilecontrol m) => (Animator)typeof(mobilecontrol).GetField("playerAnim", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(m);

    [Fact]
    public void Walking_steps_every_061_s_turns_sideways_and_stops_when_let_go()
    {
        var m = Walker();
        m._joystick.Drag(new Vector2(0, -1));
        Run(2);
        // Two seconds of walking must set walk and give exactly two step sounds.
        Assert.True(Anim(m).GetBool("walk"));
        Assert.Equal(2, m.GetComponent<AudioSource>().plays);
        // A sideways drag must turn the player rightward. After one second the heading must lie
        // between 10 and 90 degrees, which means turned but not yet fully sideways.
        m._joystick.Drag(new Vector2(1, 0));
        Run(1);
        Assert.InRange(Heading(m.transform), 10, 90);
        m._joystick.Release();
        Engine.Frame();
        // After release, both walk and run must clear within a single frame.
        Assert.False(Anim(m).GetBool("walk") || Anim(m).GetBool("run"));
    }

    [Fact]
    public void Running_lasts_22_s_then_the_button_rests_5_s()
    {
        var m = Walker();
        m._joystick.Drag(new Vector2(0, 1));
        Click(m, "Run_Down");
        // Eleven seconds is half of the 22 s run, so the fill bar reads 0.5. The run sound must
        // have played 26 to 28 times by then.
        Run(11);
        Assert.True(Anim(m).GetBool("run") && m.Obj_Image_Fillamount.activeSelf);
        Assert.Equal(0.5f, m.img_RunFillAmount.fillAmount, 1);
        Assert.InRange(m._audio_run.plays, 26, 28);
        // The total is now 22.2 s, past the limit, so running stops, the run button is disabled
        // and the fill image is hidden.
        Run(11.2f);
        Assert.False(m.run || m.ativa_btn_run || m.Obj_Image_Fillamount.activeSelf);
        // About 4.7 s into the 5 s rest, a press does nothing. After 0.6 s more the rest is over
        // and a press starts running again.
        Click(m, "Run_Down");
        Run(4.5f);
        Assert.False(m.run);
        Run(0.6f);
        Click(m, "Run_Down");
        Run(0.2f);
        Assert.True(Anim(m).GetBool("run"));
        // Run_Up ends the run at once, well before the limit.
        Click(m, "Run_Up");
        Run(0.2f);
        Assert.False(m.run || Anim(m).GetBool("run"));

        // Stopping as the 22 s run ends starts one rest: the next run still ends at 22 s.
        Click(m, "Run_Down");
        // Frames run until the fill bar reaches 1, the moment the run ends. The 2000-frame cap
        // keeps the loop finite if the bar never fills.
        for (int i = 0; i < 2000 && m.img_RunFillAmount.fillAmount < 1; i++) Engine.Frame();
        m._joystick.Release();
        Run(5.1f);
        m._joystick.Drag(new Vector2(0, 1));
        Click(m, "Run_Down");
        // A little over 22 s lets the new run end at its own limit.
        Run(22.5f);
        Assert.False(m.run);
    }

    [Fact]
    public void Rota_turns_70_degrees_a_second_and_orbitalcam_circles_the_player_at_its_distance()
    {
        var joy = Part<Joystick>();
        // rota and orbitalcam read the same Joystick, so one drag drives both.
        var r = Make<rota>(x => x._joystick = joy);
        var player = Obj();
        var cam = Make<orbitalcam>(o => { o._joystick = joy; o.player_tranform = player.transform; o.transform.position = new Vector3(0, 0, -10); });
        joy.Drag(new Vector2(0.5f, 0));
        Run(1);
        // Half deflection at 70 degrees a second for one second gives 0.5 × 70 = 35 degrees.
        Assert.Equal(35, Heading(r.transform), 1);
        Assert.NotEqual(0, cam.transform.position.x, 1);
        // The camera started at (0, 0, -10), 10 units from the player at the origin. After the
        // player moves 20 units, the camera must return to that 10-unit distance and face the
        // player.
        player.transform.position = new Vector3(0, 0, 20);
        Run(2);
        Assert.Equal(10, Vector3.Distance(cam.transform.position, player.transform.position), 1);
        Assert.Equal((player.transform.position - cam.transform.position).normalized, cam.transform.forward);
    }

    [Fact]
    public void Camsegue_cycles_its_slots_and_follows_the_car_while_the_player_drives()
    {
        var player = Obj(on: false);
        // The player is still inactive here, so entervehiclemobile can be added disabled and
        // pos_car can get a seat transform before either starts.
        var seat = Wire<entervehiclemobile>(player, e => e.enabled = false);
        var car = Wire<pos_car>(player, p => p.pos1 = Obj().transform);
        player.SetActive(true);
        var c = Make<camsegue>(x => x.scripts_player = player);
        c.pos_player[2].position = new Vector3(0, 3, -6);
        Engine.Frame();
        // After the first frame the camera is on slot 2.
        Assert.Equal(2, c.id);
        // Each Switch_CAM moves to the next slot and wraps from 2 back to 0.
        foreach (var next in new[] { 0, 1, 2, 0 })
        {
            Click(c, "Switch_CAM");
            Assert.Equal(next, c.id);
        }
        // Pressing C for one frame also switches, moving from slot 0 to slot 1.
        Engine.Press(KeyCode.C);
        Engine.Frame();
        Engine.Release(KeyCode.C);
        Assert.Equal(1, c.id);
        c.id = 2;
        // Ten seconds is enough for the camera to settle exactly on slot 2's position.
        Run(10);
        Assert.Equal(new Vector3(0, 3, -6), c.transform.position);

        // With dentro_carro set, the camera takes the car's cabeca_car as cabeca and settles on
        // pos1 rather than on a player slot.
        seat.dentro_carro = true;
        car.pos1.position = new Vector3(4, 2, 0);
        c.id = 0;
        Run(10);
        Assert.Same(car.cabeca_car, c.cabeca);
        Assert.Equal(new Vector3(4, 2, 0), c.transform.position);
    }

    pause Paused(out btnpause button)
    {
        // The menu is built inactive and its canvases are switched on, so the test can watch
        // pausing hide them and closing the menu restore them.
        var menu = Make<pause>(p => p.gameObject.SetActive(false), on: false);
        foreach (var canvas in menu.Deativa_canvas) canvas.SetActive(true);
        button = Make<btnpause>(b => b.canvas_pause = menu.gameObject);
        return menu;
    }

    [Fact]
    public void Pause_slows_the_game_shows_cash_and_job_and_switches_panels()
    {
        PlayerPrefs.SetInt("cash", 700);
        var p = Paused(out var b);
        Click(b, "Pause");
        // Pausing sets the time scale to 0.1, not 0, and mutes the listener. Cash 700 is shown as
        // "$700,00".
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(p.gameObject.activeSelf && p.panel_pause.activeSelf);
        Assert.False(b.canvas_mainPlayer.activeSelf || p.Deativa_canvas[0].activeSelf || p.Deativa_canvas[1].activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("$700,00", p.txt_cash.text);
        Assert.Equal("Desempregado", p.txt_emprego.text);

        // Configuracao and Codigos act as toggles. Pressed from the pause panel, each opens its
        // own panel. Pressed while any sub-panel is open, each returns to the pause panel.
        Click(p, "Configuracao");
        Assert.True(p.panel_configuracao.activeSelf);
        Assert.False(p.panel_pause.activeSelf);
        Click(p, "Codigos");
        Assert.True(p.panel_pause.activeSelf);
        Click(p, "Codigos");
        Assert.True(p.panel_codigos.activeSelf);
        Assert.False(p.panel_pause.activeSelf);
        Click(p, "Configuracao");
        Assert.True(p.panel_pause.activeSelf);

        // Deactivating the menu restores the volume and the first two canvases but leaves the
        // third off.
        p.gameObject.SetActive(false);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(p.Deativa_canvas[0].activeSelf && p.Deativa_canvas[1].activeSelf);
        Assert.False(p.Deativa_canvas[2].activeSelf);
        // A second Pause press resumes normal time.
        Click(b, "Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.True(b.canvas_mainPlayer.activeSelf);
        Click(p, "Btn_Sair");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Each_code_does_its_part_and_an_unknown_one_changes_nothing()
    {
        var p = Paused(out var b);
        Click(b, "Pause");
        // Each code is paired with a check of its effect.
        var codes = new (string code, Func<bool> done)[]
        {
            ("E9POR6", () => Pref("cash") == 9999 && p.txt_cash.text == "$9999,00" && p.txt_cashGame.text == "$9999,00"),
            ("WK3PSC", () => PlayerPrefs.HasKey("casa2")),
            ("OAZQA4", () => Pref("buycarro1") + Pref("buycarro2") + Pref("buycarro3") == 3),
            ("J7EFES", () => Pref("dia") == 2),
            ("J6EFES", () => Pref("dia") == 3),
            ("2", () => p.objRain.activeSelf && p.audioRain.isPlaying),
            ("29850000", () => !PlayerPrefs.HasKey("cash") && !PlayerPrefs.HasKey("casa2")),
        };
        foreach (var (code, done) in codes)
        {
            // The three confirmation objects are hidden before each code, so seeing them again
            // proves that this code was accepted.
            foreach (var shown in p.Ativa_codigo) shown.SetActive(false);
            p.txt_codigo.text = code;
            Click(p, "Btn_ativarcodigos");
            Assert.True(done(), code);
            Assert.True(p.Ativa_codigo[0].activeSelf && p.Ativa_codigo[1].activeSelf && p.Ativa_codigo[2].activeSelf);
            Assert.Equal("", p.txt_codigo.text);
        }

        // Codes are case-sensitive. A lowercase code leaves the input text as it is, shows no
        // confirmation and, after the last code deleted the cash key, sets no cash.
        p.Ativa_codigo[0].SetActive(false);
        p.txt_codigo.text = "e9por6";
        Click(p, "Btn_ativarcodigos");
        Assert.Equal("e9por6", p.txt_codigo.text);
        Assert.False(p.Ativa_codigo[0].activeSelf || PlayerPrefs.HasKey("cash"));
    }

    [Fact]
    public void Rain_comes_after_240_to_1799_s_lasts_240_to_719_s_and_comes_again()
    {
        var r = Make<rain>(x => x.somRain = x.gameObject.AddComponent<AudioSource>());
        // Until counts one-second frames until the rain object reaches the wanted state, capped at
        // 2000, and checks that the rain sound matches.
        int Until(bool raining)
        {
            int t = 0;
            for (; r._obj_rain.activeSelf != raining && t < 2000; t++) Engine.Frame(1);
            Assert.Equal(raining, r.somRain.isPlaying);
            return t;
        }
        // The second dry spell checks that the rain comes back.
        Assert.InRange(Until(true), 240, 1801);
        Assert.InRange(Until(false), 240, 721);
        Assert.InRange(Until(true), 240, 1801);
    }

    [Fact]
    public void Small_helpers_show_hide_and_report_as_told()
    {
        var prompt = Make<interagir>();
        Engine.Frame();
        // interagir ignores an object tagged car1. It shows its prompt only for a Player-tagged
        // object and hides it on exit.
        Enter(prompt, Obj("car1"));
        Assert.False(prompt.ui_active.activeSelf);
        Enter(prompt, Obj("Player"));
        Assert.True(prompt.ui_active.activeSelf);
        Leave(prompt, Obj("Player"));
        Assert.False(prompt.ui_active.activeSelf);

        // number_objts 2 must switch on objs_ativa up to index 2 and leave index 3 off.
        var on = Make<ativa>(a => a.number_objts = 2);
        var gone = Make<desativa>(d => d.tempo = 2);
        var fade = Make<fadeoff>();
        var text = Make<componentedesativa>(c => c.tempo = 3);
        var screen = Make<sizetela>();
        var pads = Make<InfoTouches>();
        pads.leftController.Drag(new Vector2(0.5f, 0));
        pads.rightController.Drag(new Vector2(0, -3));
        Run(1);
        Assert.True(on.objs_ativa[2].activeSelf && screen.canvas.activeSelf);
        Assert.False(on.objs_ativa[3].activeSelf);
        // The right pad's drag of -3 is reported as -1.
        Assert.Equal("Left Touch:\nx: 0.5\ny: 0", pads.leftText.text);
        Assert.Equal("Right Touch:\nx: 0\ny: -1", pads.rightText.text);
        // At 2.1 s, desativa (tempo 2) has hidden itself while componentedesativa (tempo 3) still
        // shows its text.
        Run(1.1f);
        Assert.False(gone.gameObject.activeSelf);
        Assert.True(fade.gameObject.activeSelf && text.text.enabled);
        Run(1);
        Assert.False(text.text.enabled);
        screen.canvas.SetActive(false);
        // Within 3 s, sizetela switches its canvas back on.
        Run(3);
        Assert.False(fade.gameObject.activeSelf);
        Assert.True(screen.canvas.activeSelf);

        // Three enable and disable cycles bring number_objts from 2 to 0 and leave slot 0 off.
        for (int i = 0; i < 3; i++) { on.gameObject.SetActive(true); on.gameObject.SetActive(false); }
        Assert.Equal(0, on.number_objts);
        Assert.False(on.objs_ativa[0].activeSelf);
    }
}
