/*
 * Covers the main menu's panels, links and quit, the saved audio and graphics settings, and the
 * loading bar. The settings live in the audio and graficos prefs: startconfig and audio read them
 * when made, and config writes them when its buttons are clicked.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void Menu_shows_cash_opens_panels_links_and_quits()
    {
        PlayerPrefs.SetInt("cash", 150);
        // Every ui_menus entry starts on, so the test can see which ones a panel hides.
        var m = Make<menumain>(x => Array.ForEach(x.ui_menus, u => u.SetActive(true)));
        Engine.Frame();
        Assert.Equal("$150,00", m.txt_cash.text);

        Click(m, "Creditos");
        Assert.True(m.creditos_panel.activeSelf);
        // Credits keep menus 0 and 4 on and hide 1 to 3, Config hides menu 0, and each button
        // toggles its panel.
        Assert.Equal(new[] { true, false, false, false, true }, Array.ConvertAll(m.ui_menus, u => u.activeSelf));
        Click(m, "Creditos");
        Assert.False(m.creditos_panel.activeSelf);
        Click(m, "Config");
        Assert.True(m.config_panel.activeSelf);
        Assert.False(m.ui_menus[0].activeSelf);
        Click(m, "Config");
        Assert.False(m.config_panel.activeSelf);
        Click(m, "Mais_Cash");
        Assert.True(m.maiscash_panel.activeSelf);
        Click(m, "Mais_Cash");
        Assert.False(m.maiscash_panel.activeSelf);

        var credits = Wire<credits>(m.creditos_panel);
        m.creditos_panel.SetActive(true);
        Click(credits, "Exit");
        Assert.False(m.creditos_panel.activeSelf);

        var printed = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(printed);
        Click(m, "BTN_youtube");
        Click(m, "BTN_Telegram");
        Click(m, "BTN_GooglePlay");
        Console.SetOut(stdout);
        Assert.Equal(3, printed.ToString().Split("OpenURL https://").Length - 1);

        Click(m, "Sair");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Saved_settings_are_applied_on_enable()
    {
        PlayerPrefs.SetInt("audio", 0);
        PlayerPrefs.SetInt("graficos", 3);
        var s = Make<startconfig>();
        var a = Make<audio>();
        // startconfig also sets buycarro1 to 1. An audio pref of 0 sets both objects' toggles to
        // off and the listener volume to 0, and graficos 3 sets quality level 3.
        Assert.Equal(1, Pref("buycarro1"));
        Assert.True(s.btn_Desligado.isOn && !s.btn_Ligado.isOn && a.btn_Desligado.isOn && !a.btn_Ligado.isOn);
        Assert.Equal(3, s.dropdown_graficos.value);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void Settings_panel_saves_audio_and_graphics()
    {
        PlayerPrefs.SetInt("graficos", 2);
        var c = Make<config>();
        Engine.Frame();
        Assert.Equal(2, c.dropdown_graficos.value);

        // Both toggles are on before each click: Desigar saves 0 and clears Ligado, and Ligar
        // saves 1 and clears Desligado.
        c.btn_Desligado.isOn = c.btn_Ligado.isOn = true;
        Click(c, "Desigar");
        Assert.Equal(0, Pref("audio"));
        Assert.False(c.btn_Ligado.isOn);
        c.btn_Ligado.isOn = true;
        Click(c, "Ligar");
        Assert.Equal(1, Pref("audio"));
        Assert.False(c.btn_Desligado.isOn);

        // Each caption's index in this array, 0 to 3, is the level saved and applied.
        string[] captions = { "Ultra Low", "Baixo", "Médio", "Alto" };
        for (int level = 0; level < 4; level++)
        {
            c.txt_graficos.text = captions[level];
            Click(c, "Btn_OkGraphics");
            Assert.Equal(level, Pref("graficos"));
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
        Assert.True(c.save_graficos[0].activeSelf && c.save_graficos[1].activeSelf);

        Click(c, "Sair");
        Assert.False(c.gameObject.activeSelf);
    }

    [Fact]
    public void Loading_fills_the_bar_to_100_percent()
    {
        var l = Make<loading>(x => x.loading_panel.SetActive(false));
        l.LoadGame(1);
        Assert.True(l.loading_panel.activeSelf);
        Assert.Equal("0%", l.txt_load.text);
        Run(0.5f);
        // Half of the one-second run fills 5/9 of the bar, 0.555…, shown as "55%"; the full second
        // reaches 100% and loads scene 1.
        Assert.Equal("55%", l.txt_load.text);
        Assert.Equal(5 / 9f, l.img_progressbar.fillAmount, 3);
        Run(0.5f);
        Assert.Equal("100%", l.txt_load.text);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Unknown_caption_saves_nothing_and_defaults_are_saved_when_nothing_is()
    {
        var c = Make<config>();
        // A caption outside the four saves nothing and doesn't show both save notices.
        c.txt_graficos.text = "Muito Alto";
        Click(c, "Btn_OkGraphics");
        Assert.False(PlayerPrefs.HasKey("graficos"));
        Assert.False(c.save_graficos[0].activeSelf && c.save_graficos[1].activeSelf);

        // With no prefs, startconfig writes audio 1 and graficos 1 and sets its controls to match;
        // after DeleteAll, audio alone also restores volume 1.
        var s = Make<startconfig>();
        Assert.Equal(1, Pref("audio"));
        Assert.Equal(1, Pref("graficos"));
        Assert.True(s.btn_Ligado.isOn && !s.btn_Desligado.isOn);
        Assert.Equal(1, s.dropdown_graficos.value);
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 0;
        var a = Make<audio>();
        Assert.Equal(1, Pref("audio"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(a.btn_Ligado.isOn && !a.btn_Desligado.isOn);
    }
}
