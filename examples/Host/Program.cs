/*
 * Builds the main menu from inactive objects, fills each script's fields, activates it and runs
 * one frame. It then calls LoadGame(1) and steps frames, printing each new loading text, until
 * scene 1 is active. The heads-up display is built the same way, with one death panel, player and
 * notification object shared by hunger and sleep. It then steps 0.1-second frames for the given
 * seconds and prints a status line whenever the day or the first two characters of the hour
 * change.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the main menu as Unity would, presses Play, and once the game scene is
/// loaded builds its heads-up display and runs it for the in-game seconds given (180 by default).
/// Only the game's scripts compute what is printed.
/// </summary>
static class Program
{
    /// <summary>
    /// AddComponent sends OnEnable at once to an active object, so objects start inactive and their
    /// fields are filled before SetActive(true) sends it.
    /// </summary>
    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static T Ui<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static void Main(string[] args)
    {
        // The invariant culture makes "90.5" parse the same in any locale; with no argument the
        // run lasts 180 seconds of frames.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 180;

        // Main menu scene.
        var menuObj = Inactive("Menu");
        var menu = menuObj.AddComponent<menumain>();
        menu.creditos_panel = Inactive("Creditos");
        menu.maiscash_panel = Inactive("MaisCash");
        menu.config_panel = Inactive("Config");
        menu.txt_cash = Ui<Text>("Cash");
        menu.ui_menus = new[] { new GameObject("Jogar"), new GameObject("Creditos"), new GameObject("Config"), new GameObject("Sair") };
        var settings = menuObj.AddComponent<startconfig>();
        var sound = menuObj.AddComponent<audio>();
        settings.btn_Ligado = sound.btn_Ligado = Ui<Toggle>("Ligado");
        settings.btn_Desligado = sound.btn_Desligado = Ui<Toggle>("Desligado");
        settings.dropdown_graficos = Ui<Dropdown>("Graficos");
        var loader = menuObj.AddComponent<loading>();
        loader.txt_load = Ui<Text>("Load");
        loader.loading_panel = Inactive("LoadingPanel");
        loader.img_progressbar = Ui<Image>("ProgressBar");
        menuObj.SetActive(true);
        // One frame sends Start and then Update, so whatever they write to the cash text is in
        // place when it is printed.
        Engine.Frame();
        Console.WriteLine("Menu: cash " + menu.txt_cash.text);

        // The Play button.
        loader.LoadGame(1);
        string shown = null;
        while (true)
        {
            if (loader.txt_load.text != shown) Console.WriteLine("Loading " + (shown = loader.txt_load.text));
            // Loading destroys every object in the world, the menu included, on the step that
            // makes index 1 active, so the HUD below is built afterwards.
            if (SceneManager.GetActiveScene().buildIndex == 1) break;
            Engine.Frame();
        }

        // Game scene: the heads-up display.
        var hud = Inactive("HUD");
        var money = hud.AddComponent<cash>();
        money.txt_cash = Ui<Text>("Cash");
        var clock = hud.AddComponent<timegame>();
        clock.text_day = Ui<Text>("Day");
        clock.text_hours_seconds = Ui<Text>("Hour");
        clock.luz = Ui<Light>("Sun");
        clock.mat_day = new Material();
        clock.mat_night = new Material();
        clock.cubemap_day = new Cubemap();
        clock.cubemap_night = new Cubemap();
        var player = Ui<Animator>("Player");
        var deathPanel = Inactive("PanelMorte");
        var notice = Inactive("Notification");
        notice.AddComponent<notifica>();
        var noticeIcon = Inactive("NotificationIcon");
        var noticeText = Ui<Text>("NotificationText");
        var hunger = hud.AddComponent<fome>();
        hunger.txt_fome = Ui<Text>("Fome");
        var sleep = hud.AddComponent<sono>();
        sleep.txt_sono = Ui<Text>("Sono");
        hunger.panel_morte = sleep.panel_morte = deathPanel;
        hunger.player = sleep.player = player;
        hunger.ui_notification = sleep.ui_notification = notice;
        hunger.img_notification = sleep.img_notification = noticeIcon;
        hunger.txt_notification = sleep.txt_notification = noticeText;
        var jobs = hud.AddComponent<trabalhos>();
        jobs.txt_emprego = Ui<Text>("Emprego");
        jobs.txt_dados_emprego = Ui<Text>("DadosEmprego");
        jobs.txt_notification = noticeText;
        jobs.notification = notice;
        hud.SetActive(true);
        // Activated after the HUD, so notifica's OnEnable comes after those of the HUD's scripts.
        notice.SetActive(true);

        string hour = null;
        // With the default 180 seconds this is about 1800 frames of 0.1 seconds each.
        for (float t = 0; t < seconds; t += 0.1f)
        {
            Engine.Frame(0.1f);
            // The hour text must hold at least two characters here; the first frame always prints,
            // since hour starts null.
            string now = clock.text_day.text + " " + clock.text_hours_seconds.text.Substring(0, 2);
            if (now == hour) continue;
            hour = now;
            Console.WriteLine($"{clock.text_day.text} {clock.text_hours_seconds.text}  cash {money.txt_cash.text}  fome {hunger.txt_fome.text}  sono {sleep.txt_sono.text}  emprego '{jobs.txt_emprego.text}'");
        }
    }
}
