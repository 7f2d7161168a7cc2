/*
 * Covers houses: a gate panel that offers either buy or open buttons depending on ownership,
 * sleeping at home, and where the player starts. Home builds a clock, an inactive home UI and a
 * door for house 2, then steps one frame before the test uses them.
 */
using UnityEngine;
using Xunit;

public class HouseTests : Scene
{
    [Fact]
    public void Gates_show_their_own_house_and_house_2_opens_only_once_bought()
    {
        var money = Make<cash>();
        Engine.Frame();
        // The panel starts inactive, and both gate animators are disabled so the test can see
        // which one opening enables.
        var panel = Make<buyhouse>(b =>
        {
            b.name_house = "casa2";
            b.cash_panel = money.gameObject;
            b.portao1.AddComponent<Animator>().enabled = false;
            b.portao.AddComponent<Animator>().enabled = false;
        }, on: false);
        var gate1 = Make<portaocasa>(g => { g.casa_id = 1; g.ui_casaportao = panel.gameObject; });
        var gate2 = Make<portaocasa>(g => { g.casa_id = 2; g.ui_casaportao = panel.gameObject; });
        var player = Obj("Player");

        Enter(gate1, player);
        // House 1 needs no purchase, so its gate offers only the open buttons.
        Assert.True(panel.gameObject.activeSelf && panel.btn_portao[0].activeSelf && panel.btn_portao[1].activeSelf);
        Assert.False(panel.btn_buy[0].activeSelf || panel.btn_buy[1].activeSelf);
        Leave(gate1, player);
        Assert.False(panel.gameObject.activeSelf);

        Enter(gate2, player);
        Assert.True(panel.btn_buy[0].activeSelf && panel.btn_buy[1].activeSelf);
        Assert.False(panel.btn_portao[0].activeSelf || panel.btn_portao[1].activeSelf);
        // The cash object was seeded with 950, which is short, so the buy is refused and casa2
        // stays unset.
        Click(panel, "Buy_Casa");
        Assert.Equal("DINHEIRO INSUFICIENTE!", panel.txt_notification.text);
        Assert.False(PlayerPrefs.HasKey("casa2"));

        // Both the pref and cash_ are set to 3500; the purchase leaves 500 in each, so house 2
        // costs 3000.
        PlayerPrefs.SetInt("cash", 3500);
        money.cash_ = 3500;
        Click(panel, "Buy_Casa");
        Assert.Equal(500, money.cash_);
        Assert.Equal(500, Pref("cash"));
        Assert.False(panel.btn_buy[0].activeSelf || panel.btn_buy[1].activeSelf);
        Assert.True(panel.btn_portao[0].activeSelf && panel.btn_portao[1].activeSelf);
        Leave(gate2, player);
        Enter(gate2, player);
        Assert.True(panel.btn_portao[0].activeSelf);
        Assert.False(panel.btn_buy[0].activeSelf);
        // Opening animates only portao and closes the panel; portao1 stays still.
        Click(panel, "Abrir_Portao");
        Assert.True(panel.portao.GetComponent<Animator>().enabled);
        Assert.False(panel.portao1.GetComponent<Animator>().enabled || panel.gameObject.activeSelf);
    }

    uicasa Home(out interhouse door, out timegame clock)
    {
        var t = clock = Make<timegame>();
        var ui = Make<uicasa>(u => { u.obj_hora_data = t.gameObject; u.pos_dome2.position = new Vector3(2, 1, 2); }, on: false);
        door = Make<interhouse>(h => { h.casa_id = 2; h.ui_active = ui.gameObject; });
        Engine.Frame();
        return ui;
    }

    [Fact]
    public void Sleeping_moves_the_player_to_bed_8_hours_on_rested_and_hungrier()
    {
        PlayerPrefs.SetInt("fome", 70);
        var ui = Home(out var door, out var clock);
        var player = Obj("Player");
        Enter(door, player);
        Assert.True(ui.gameObject.activeSelf);
        Assert.Equal(2, ui.id);
        Leave(door, player);
        Assert.False(ui.gameObject.activeSelf);

        Enter(door, player);
        // sono is set only after the door opens, so the 100 read later comes from sleeping.
        PlayerPrefs.SetInt("sono", 3);
        Click(ui, "Dormir");
        Assert.True(ui.fade_in.activeSelf);
        Assert.False(clock.enabled);
        // After 3.3 s the player is at pos_dome2, hunger has fallen from 70 to 30, and the clock,
        // paused while asleep, runs again at hour 15.
        Run(3.3f);
        Assert.Equal(new Vector3(2, 1, 2), ui.player.transform.position);
        Assert.Equal(15, clock.horas);
        Assert.Equal(15, Pref("hora"));
        Assert.Equal(100, Pref("sono"));
        Assert.Equal(30, Pref("fome"));
        Assert.True(clock.enabled);
    }

    [Fact]
    public void Sleeping_at_21_on_SEX_wakes_at_05_on_SAB_and_hungry_at_40_keeps_hunger()
    {
        PlayerPrefs.SetInt("fome", 40);
        PlayerPrefs.SetInt("hora", 21);
        // Starting at hour 21 on day 4, eight hours wrap to 29 - 24 = 5 on day 5, labelled "SÁB".
        PlayerPrefs.SetInt("dia", 4);
        var ui = Home(out var door, out var clock);
        Enter(door, Obj("Player"));
        Click(ui, "Dormir");
        Run(3.4f);
        Assert.Equal(40, Pref("fome"));
        Assert.Equal(5, clock.horas);
        Assert.Equal(5, Pref("hora"));
        Assert.Equal(5, Pref("dia"));
        // The day and hour labels are read one frame after waking.
        Engine.Frame();
        Assert.Equal("SÁB", clock.text_day.text);
        Assert.StartsWith("05 : ", clock.text_hours_seconds.text);
    }

    [Fact]
    public void The_player_starts_at_the_second_house_once_it_is_owned()
    {
        // Without a casa2 pref the player stays at the origin; once it is set, a new startlocal
        // moves it to StartlocalPlayer's (50, 0, 50).
        var here = Make<startlocal>(s => s.StartlocalPlayer.localPosition = new Vector3(50, 0, 50));
        Engine.Frame();
        Assert.Equal(Vector3.zero, here.transform.localPosition);
        PlayerPrefs.SetString("casa2", "casa2");
        var there = Make<startlocal>(s => s.StartlocalPlayer.localPosition = new Vector3(50, 0, 50));
        Engine.Frame();
        Assert.Equal(new Vector3(50, 0, 50), there.transform.localPosition);
    }
}
