/*
 * Tests the game clock, the hunger and sleep meters, the death screen and the job labels by
 * creating each component, seeding PlayerPrefs, advancing time, and reading texts, colours, light,
 * skybox and saved keys. PlayerPrefs is the state the components and the tests share, so each
 * value is set before the frame that should react to it. Meter runs the common life of a meter for
 * both fome and sono. Death builds the death screen, and Revived checks the state that any revive
 * must leave behind.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SurvivalTests : Scene
{
    static timegame Clock() => Make<timegame>();

    [Fact]
    public void Clock_starts_at_SEG_07_saves_it_and_advances_every_59_s()
    {
        var t = Clock();
        // Creating the clock saves hour 7 and day 0 right away.
        Assert.Equal(7, Pref("hora"));
        Assert.Equal(0, Pref("dia"));
        Run(0.5f);
        Assert.Equal("SEG", t.text_day.text);
        Assert.Equal("07 : 00", t.text_hours_seconds.text);
        Run(59);
        Assert.Equal("08 : 00", t.text_hours_seconds.text);
        Assert.Equal(8, Pref("hora"));
    }

    [Fact]
    public void Clock_wraps_past_23_and_DOM_back_to_SEG_from_the_saved_time()
    {
        // Hour 23 on day 6 is DOM just before midnight.
        PlayerPrefs.SetInt("hora", 23);
        PlayerPrefs.SetInt("dia", 6);
        var t = Clock();
        Run(10);
        Assert.Equal("DOM", t.text_day.text);
        Assert.Equal("23 : 10", t.text_hours_seconds.text);
        // The minute shown equals the seconds elapsed, as 10 s gave "23 : 10". At 59 s the hour
        // rolls over, so 23 becomes 00 and DOM wraps to SEG, with both values saved as 0.
        Run(49.1f);
        Assert.Equal("SEG", t.text_day.text);
        Assert.Equal("00 : 00", t.text_hours_seconds.text);
        Assert.Equal(0, Pref("hora"));
        Assert.Equal(0, Pref("dia"));
    }

    [Fact]
    public void Light_dims_at_18_and_brightens_at_5()
    {
        PlayerPrefs.SetInt("hora", 18);
        var t = Clock();
        // Thirty seconds into hour 18, the light is at 0.6 under the day skybox. At the next hour
        // it is 0 under the night skybox.
        Run(30);
        Assert.Equal(0.6f, t.luz.intensity, 3);
        Assert.Same(t.mat_day, RenderSettings.skybox);
        Run(29.4f);
        Assert.Equal(0, t.luz.intensity);
        Assert.Same(t.mat_night, RenderSettings.skybox);

        PlayerPrefs.SetInt("hora", 5);
        // Disabling and enabling the clock makes it pick up the newly saved hour 5.
        t.enabled = false;
        t.enabled = true;
        Run(30);
        Assert.InRange(t.luz.intensity, 0.35f, 0.55f);
        Assert.Same(t.mat_night, RenderSettings.skybox);
        Run(29.4f);
        // At hour 6 the light is back to full and the day skybox returns.
        Assert.Equal(1, t.luz.intensity);
        Assert.Same(t.mat_day, RenderSettings.skybox);
    }

    // A meter starts at 100, loses 1 a period, warns once at 8 and kills once at 0.
    static void Meter(string key, float period, Text label, GameObject warning, GameObject panel, Animator player)
    {
        Engine.Frame();
        Assert.Equal(100, Pref(key));
        // Adding 0.2 s to the period lets one full period pass despite the 0.1 s frame steps.
        Run(period + 0.2f);
        Assert.Equal(99, Pref(key));
        Assert.Equal("99%", label.text);
        // Seeding 9 makes the next tick land on 8, which shows the warning. After the test hides
        // it, the tick to 7 must not show it again.
        PlayerPrefs.SetInt(key, 9);
        Run(period);
        Assert.True(warning.activeSelf);
        warning.SetActive(false);
        Run(period);
        Assert.False(warning.activeSelf);
        // Seeding 1 makes the next tick land on 0, which shows the death panel and fires death.
        // Two more periods must not repeat either, so the trigger list holds a single entry.
        PlayerPrefs.SetInt(key, 1);
        Run(period);
        Assert.True(panel.activeSelf);
        panel.SetActive(false);
        Run(period * 2);
        Assert.False(panel.activeSelf);
        Assert.Equal(new[] { "death" }, player.triggers);
    }

    [Fact]
    public void Hunger_drops_every_12_s_warns_and_kills()
    {
        var f = Make<fome>();
        Meter("fome", 12, f.txt_fome, f.ui_notification, f.panel_morte, f.player);
        Assert.Equal("Você Esta Prestes A Morrer De Fome!", f.txt_notification.text);
    }

    [Fact]
    public void Sleep_drops_every_19_s_warns_and_kills()
    {
        var s = Make<sono>();
        Meter("sono", 19, s.txt_sono, s.ui_notification, s.panel_morte, s.player);
        Assert.Equal("Você Esta Prestes A Morrer De Sono!", s.txt_notification.text);
    }

    [Fact]
    public void Meter_colours_keep_the_last_at_20_and_50_and_death_fires_again_after_a_revive()
    {
        var f = Make<fome>();
        var s = Make<sono>();
        // Above 50 is white, 21 to 49 is yellow and below 20 is red. At exactly 20 or 50 the
        // previous colour stays, as 20 after yellow and 50 after red show.
        var steps = new (int value, Color colour)[] { (30, Color.yellow), (20, Color.yellow), (19, Color.red), (50, Color.red), (51, Color.white), (50, Color.white), (21, Color.yellow) };
        foreach (var (value, colour) in steps)
        {
            PlayerPrefs.SetInt("fome", value);
            PlayerPrefs.SetInt("sono", value);
            Engine.Frame();
            Assert.Equal(colour, f.txt_fome.color);
            Assert.Equal(colour, s.txt_sono.color);
        }

        // Hunger at 0 fires death. Raising it to 68, the revive value, and dropping it to 0 again
        // fires a second death.
        PlayerPrefs.SetInt("fome", 0);
        Run(13);
        PlayerPrefs.SetInt("fome", 68);
        Run(13);
        PlayerPrefs.SetInt("fome", 0);
        Engine.Frame();
        Assert.Equal(new[] { "death", "death" }, f.player.triggers);
    }

    static morte Death()
    {
        var m = Make<morte>(x =>
        {
            // The Image and Animator are added during wiring, so they exist before morte
            // activates.
            x.gameObject.AddComponent<Image>();
            x.player.AddComponent<Animator>();
        });
        Engine.Frame();
        return m;
    }

    static void Revived(morte m)
    {
        // A revive leaves hunger at 68 and sleep at 100, sets standup, restores three canvases and
        // hides the death screen.
        Assert.Equal(68, Pref("fome"));
        Assert.Equal(100, Pref("sono"));
        Assert.True(m.player.GetComponent<Animator>().GetBool("standup"));
        Assert.True(m.canvas_Desativa[0].activeSelf && m.canvas_Desativa[1].activeSelf && m.canvas_Desativa[2].activeSelf);
        Assert.False(m.gameObject.activeSelf);
    }

    [Fact]
    public void Waiting_35_s_revives_the_player()
    {
        var m = Death();
        // Espera disables the wait button and starts a 35 s countdown.
        Click(m, "Espera");
        Assert.False(m.btn_esperar.interactable);
        Run(17.55f);
        // At 17.55 s, just past half of 35, the label reads 17 and the fill reads 0.5, and hunger
        // has not been restored yet.
        Assert.Equal("17", m.txt_seconds.text);
        Assert.Equal(0.5f, m.img_seconds.fillAmount, 2);
        Assert.Equal(0, Pref("fome"));
        Run(18);
        Revived(m);
    }

    [Fact]
    public void A_finished_ad_revives_and_a_skipped_failed_or_missing_one_does_not()
    {
        var m = Death();
        // This first press comes while no ad is ready. The skipped and failed results that follow
        // must also leave the screen up and fome unset.
        Click(m, "Btn_Ads");
        Advertisement.ready = true;
        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            Click(m, "Btn_Ads");
        }
        Run(1);
        Assert.True(m.gameObject.activeSelf);
        Assert.False(PlayerPrefs.HasKey("fome"));

        Advertisement.result = ShowResult.Finished;
        Click(m, "Btn_Ads");
        Run(0.4f);
        Revived(m);
    }

    [Fact]
    public void Job_labels_show_Nenhum_then_the_job_and_the_start_reminder_until_it_is_closed()
    {
        // The notice is built inactive and then activated, so notifica starts with its references
        // already set.
        var notice = Wire<notifica>(Obj(on: false));
        notice.gameObject.SetActive(true);
        var t = Make<trabalhos>(x => x.notification = notice.gameObject);
        Engine.Frame();
        // With no emprego key saved, both labels read Nenhum.
        Assert.Equal("Nenhum", t.txt_emprego.text);
        Assert.Equal("Nenhum", t.txt_dados_emprego.text);

        PlayerPrefs.SetString("emprego", "Pedreiro");
        PlayerPrefs.SetString("dado_emprego", "Seg/Sex");
        PlayerPrefs.SetInt("emprego_start", 8);
        var quit = Make<noemprego>();
        var e = Make<estatisticas>();
        Engine.Frame();
        // Once a job is saved, noemprego hides itself, and both trabalhos and estatisticas show
        // the job and its data.
        Assert.False(quit.gameObject.activeSelf);
        Assert.Equal("Pedreiro", t.txt_emprego.text);
        Assert.Equal("Seg/Sex", t.txt_dados_emprego.text);
        Assert.Equal("Pedreiro", e.my_job.text);
        Assert.Equal("Seg/Sex", e.dados_job.text);
        Assert.False(notice.gameObject.activeSelf);

        // Hour 7 is one hour before emprego_start 8, so the reminder appears.
        PlayerPrefs.SetInt("hora", 7);
        Engine.Frame();
        Assert.True(notice.gameObject.activeSelf);
        Assert.Equal("Seu Trabalho Começa Em 1 Hora", t.txt_notification.text);
        // Desativa_ui closes the reminder, and it stays closed on the next frame even though the
        // hour is still 7.
        Click(notice, "Desativa_ui");
        Engine.Frame();
        Assert.False(notice.gameObject.activeSelf);

        quit.gameObject.SetActive(true);
        Click(quit, "Desativa_ui");
        Assert.False(quit.gameObject.activeSelf);
    }
}
