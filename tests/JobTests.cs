/*
 * Tests the bakery, mason and truck jobs against shared cash and clock objects. Hud seeds the hour
 * and day prefs and builds those two objects, so it has to run before Bakery, Mason or Truck,
 * which wire them in. Cash starts at 950, so each payment reads as a difference: 35 for a bakery
 * shift, 50 per mason spot, 40 per truck box.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : Scene
{
    /// <summary>
    /// Set by Hud and read by the builders.
    /// </summary>
    cash money;
    timegame clock;

    void Hud(int hour, int day)
    {
        PlayerPrefs.SetInt("hora", hour);
        PlayerPrefs.SetInt("dia", day);
        money = Make<cash>();
        clock = Make<timegame>();
        Engine.Frame();
    }

    padaria Bakery() => Make<padaria>(p =>
    {
        p.script_cash = money.gameObject;
        p.dia_horas = clock.gameObject;
        p.img_notificacao.AddComponent<Image>();
        // A shift leaves the player at this job spot, (5, 0, 5).
        p.pos_emprego.transform.localPosition = new Vector3(5, 0, 5);
    });

    [Fact]
    public void Bakery_hires_pays_35_once_and_sends_the_player_to_work()
    {
        // Hour 7 on day 0 falls inside the hours the bakery pays.
        Hud(7, 0);
        var p = Bakery();
        Click(p, "Candidatar");
        Assert.Equal("CONTRATADO!", p.txt_notificacao.text);
        Assert.Equal(Color.green, p.img_notificacao.GetComponent<Image>().color);
        Assert.Equal("Atendente Padaria", PlayerPrefs.GetString("emprego"));
        // Hiring stores the job name and a start hour of 8.
        Assert.Equal(8, Pref("emprego_start"));
        Click(p, "Candidatar");
        Assert.Equal("Você Já Possui Um Emprego", p.txt_notificacao.text);

        // Working pays at once, 950 + 35 = 985, and moves the clock to 18.
        Click(p, "Trabalhar");
        Assert.True(p.fade_in_out.activeSelf);
        Assert.Equal(985, money.cash_);
        Assert.Equal(985, Pref("cash"));
        Assert.Equal(18, clock.horas);
        // After 3.6 s the player is at the job spot and the panel is closed, with cash still 985,
        // so the shift paid only once.
        Run(3.6f);
        Assert.Equal(new Vector3(5, 0, 5), p.player.transform.localPosition);
        Assert.False(p.gameObject.activeSelf);
        Assert.Equal(985, money.cash_);

        p.gameObject.SetActive(true);
        Click(p, "Demitir");
        Assert.False(PlayerPrefs.HasKey("emprego"));
        Assert.True(p.ativa_btns[2].activeSelf);
        Click(p, "Sair");
        Assert.False(p.gameObject.activeSelf);
    }

    [Fact]
    public void Bakery_pays_nothing_outside_7_to_8_or_on_day_6()
    {
        // Hours 9 and 6 on day 0, and hour 7 on day 6, are all refused; each case starts from
        // Engine.Reset and a fresh Hud.
        foreach (var (hour, day) in new[] { (9, 0), (6, 0), (7, 6) })
        {
            Engine.Reset();
            Hud(hour, day);
            var p = Bakery();
            Click(p, "Trabalhar");
            Assert.Equal("Volte No Horário Correto", p.txt_notificacao.text);
            Assert.Equal(950, money.cash_);
            Assert.Equal(950, Pref("cash"));
        }
    }

    pedreiro Mason(out workpedreiro shift)
    {
        // The shift panel starts inactive; each icrt spot points back at it, and the panel and
        // pedreiro hold the same spot array.
        var w = shift = Make<workpedreiro>(x => x.Ui_Cash = money.gameObject, on: false);
        var spots = new GameObject[2];
        for (int i = 0; i < 2; i++)
            spots[i] = Make<icrt>(s => { s.Ui = w.gameObject; s._btn_time.AddComponent<Button>(); }).gameObject;
        w.irct = spots;
        var p = Make<pedreiro>(x => { x.obj_dia_horas = clock.gameObject; x.ui_jobpedreiro = w.gameObject; x.irct = spots; });
        w.obj_job = p.gameObject;
        return p;
    }

    [Fact]
    public void Mason_shift_pays_50_a_finished_spot()
    {
        Hud(8, 1);
        var p = Mason(out var w);
        Click(p, "Candidatar");
        Assert.Equal("PARABÉNS! NOVO EMPREGO.", p.txt_notifUI.text);
        Click(p, "Trabalhar");
        Assert.True(w.gameObject.activeSelf && w.irct[0].activeSelf && w.irct[1].activeSelf);
        Assert.False(p.gameObject.activeSelf);
        // diajob records the day worked, 1 here.
        Assert.Equal(1, Pref("diajob"));

        Run(1);
        var player = Obj("Player");
        foreach (var spot in w.irct)
        {
            var s = spot.GetComponent<icrt>();
            Enter(s, player);
            Assert.True(s._btn_time.activeSelf);
            // Entering a spot shows its button, and clicking it starts that spot's counter.
            Click(s, "click");
        }
        Run(15);
        // At 15 s the first counter reads "15" and the player's animator has received the
        // "working" trigger.
        Assert.Equal("15", w.irct[0].GetComponent<icrt>().txt_contador.text);
        Assert.Contains("working", w.irct[0].GetComponent<icrt>().player.triggers);
        // By 30.1 s both spots have finished and hidden, so two are counted.
        Run(15.1f);
        Assert.False(w.irct[0].activeSelf || w.irct[1].activeSelf);
        Assert.Equal(2, w.int_finish);
        // 1.6 s later the shift pays 2 × 50 = 100, making 1050, closes and reopens the pedreiro
        // panel.
        Run(1.6f);
        Assert.Equal("+$100,00", w.txt_uiinfo.text);
        Assert.Equal(1050, money.cash_);
        Assert.Equal(1050, Pref("cash"));
        Assert.False(w.gameObject.activeSelf);
        Assert.True(p.gameObject.activeSelf);

        Click(p, "Demitir");
        Assert.Equal("DEMISSÃO ACEITA!", p.txt_notifUI.text);
        Assert.False(PlayerPrefs.HasKey("emprego"));
    }

    [Fact]
    public void Mason_shift_ends_after_99_s_paying_the_spots_done()
    {
        Hud(8, 2);
        var p = Mason(out var w);
        Click(p, "Trabalhar");
        Run(1);
        var s = w.irct[0].GetComponent<icrt>();
        Enter(s, Obj("Player"));
        Click(s, "click");
        // With one spot done, 1 + 98.1 s passes the 99 s limit: the shift reports 1/2, then pays
        // 50, making 1000.
        Run(98.1f);
        Assert.Equal("1/2 COMPLETE!", w.txt_uiinfo.text);
        Run(1.6f);
        Assert.Equal("+$50,00", w.txt_uiinfo.text);
        Assert.Equal(1000, Pref("cash"));
    }

    uijobtruck Truck(out GameObject truck, out uitruck mission, out entervehiclemobile player)
    {
        var m = mission = Make<uitruck>(x =>
        {
            x.ui_cash = money.gameObject;
            // The box asset is tagged entrega_box; once work starts, the tests find the current
            // box by that tag.
            x.obj_caixa = Engine.Asset(Obj("entrega_box"));
        }, on: false);
        var driver = player = Make<entervehiclemobile>();
        // The truck starts inactive, and Trabalhar is expected to activate it along with the
        // mission panel.
        var t = truck = Obj("truck", false);
        t.AddComponent<Rigidbody>();
        Wire<car>(t);
        Wire<gasolina>(t, g => g.enabled = false);
        Wire<settruck>(t, s => s.ui_missaotruck = m.gameObject);
        Wire<vehicle_enable>(t, v => v.posicao_car_exit.AddComponent<col_exitcar>());
        Wire<colicaminhao>(t, c => { c.obj_uituck = m.gameObject; c.cash_panel = money.gameObject; c.player = driver.gameObject; });
        Wire<resettruck>(t, r => r.enabled = false);
        return Make<uijobtruck>(u => { u._truck = t; u.obj_dia_horas = clock.gameObject; });
    }

    [Fact]
    public void Truck_delivers_three_boxes_for_120_quits_after_leaving_the_truck_and_works_again_next_day()
    {
        Hud(9, 0);
        var u = Truck(out var truck, out var mission, out var player);
        Click(u, "Candidatar");
        Assert.Equal("Caminhoneiro", PlayerPrefs.GetString("emprego"));
        Engine.Frame();
        Assert.Equal(0, Pref("dia"));
        Click(u, "Trabalhar");
        var load = truck.GetComponent<colicaminhao>();
        Assert.True(truck.activeSelf && mission.gameObject.activeSelf);
        Assert.Equal("ENTRE NO CAMINHÃO!", truck.GetComponent<settruck>().txt_info.text);

        // ativa_car_script marks the player as seated; Desistir while seated only shows Text_noti.
        truck.GetComponent<vehicle_enable>().ativa_car_script = true;
        Run(10);
        Click(load, "Desistir");
        Assert.True(load.Text_noti.activeSelf);
        for (int i = 1; i <= 3; i++)
        {
            // Each box entered pays 40 and raises the count, up to 3/3, after which no box
            // remains.
            Enter(load, GameObject.FindWithTag("entrega_box"));
            Assert.Equal("CONCLUÍDO: " + i + "/3", load.txt_concluido.text);
            Assert.Equal("+$" + 40 * i + ",00", load.txt_cash_.text);
        }
        Assert.Null(GameObject.FindWithTag("entrega_box"));
        // 3.2 s after the third box the mission shows +$120,00 and closes: 950 + 120 = 1070.
        Run(3.2f);
        Assert.Equal("+$120,00", mission.txt_infopanel.text);
        Assert.False(mission.gameObject.activeSelf);
        Assert.Equal(1070, Pref("cash"));
        // A drink bought before quitting stays paid: Desistir adds nothing the mission has paid.
        Click(Make<bar>(x => { x.script_cash = money.gameObject; x.gameObject.AddComponent<Animator>(); }), "U_bebida");

        truck.GetComponent<vehicle_enable>().ativa_car_script = false;
        Engine.Frame();
        // Out of the truck, Desistir moves the player to player_pos and leaves cash at 1070 - 30 =
        // 1040. The truck goes kinematic with its scripts off and is hidden within 2.4 s.
        Click(load, "Desistir");
        Assert.Equal(load.player_pos.localPosition, player.transform.localPosition);
        Assert.Equal(1040, Pref("cash"));
        Assert.Equal(1040, money.cash_);
        Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
        Assert.False(truck.GetComponent<car>().enabled || truck.GetComponent<settruck>().enabled);
        Run(2.4f);
        Assert.False(truck.activeSelf);
        Assert.Null(GameObject.FindWithTag("entrega_box"));

        // Day 1 reopens the job, and a second win pays 120 more: 1040 + 120 = 1160.
        PlayerPrefs.SetInt("dia", 1);
        Engine.Frame();
        u.gameObject.SetActive(true);
        Click(u, "Trabalhar");
        Run(59); // won with a second left: the time running out pays nothing more
        for (int i = 1; i <= 3; i++) Enter(load, GameObject.FindWithTag("entrega_box"));
        Run(3.2f);
        Assert.Equal("+$120,00", mission.txt_infopanel.text);
        Assert.Equal(1160, money.cash_);
        Assert.Equal(1160, Pref("cash"));
    }

    [Fact]
    public void Truck_mission_fails_at_60_s_paying_40_a_box_delivered_in_that_mission()
    {
        Hud(9, 0);
        var u = Truck(out var truck, out var mission, out _);
        Click(u, "Trabalhar");
        Engine.Frame();
        Enter(truck.GetComponent<colicaminhao>(), GameObject.FindWithTag("entrega_box"));
        // One box, then 60 s, fails the mission; 1.6 s later it pays for that box: 950 + 40 = 990.
        Run(60);
        Assert.Equal("FRACASSOU!", mission.txt_infopanel.text);
        Run(1.6f);
        Assert.Equal("+$40,00", mission.txt_infopanel.text);
        Assert.Equal(990, money.cash_);

        PlayerPrefs.SetInt("dia", 1);
        Engine.Frame();
        u.gameObject.SetActive(true);
        Click(u, "Trabalhar");
        // Next day, with no box delivered, the failed mission pays +$0,00 and cash stays 990.
        Run(61.7f);
        Assert.Equal("+$0,00", mission.txt_infopanel.text);
        Assert.Equal(990, money.cash_);
    }

    [Fact]
    public void One_workday_a_day_across_mason_and_truck_and_none_at_the_weekend()
    {
        Hud(9, 0);
        var p = Mason(out _);
        // The mason shift taken at hour 9 on day 0 uses up the day, so the truck refuses and stays
        // inactive, and the mason refuses a second shift.
        Click(p, "Trabalhar");
        var u = Truck(out var truck, out _, out _);
        Click(u, "Trabalhar");
        Assert.Equal("SEM ENTREGAS DISPONÍVEIS.", u.txt_notifUI.text);
        Assert.False(truck.activeSelf);
        p.gameObject.SetActive(true);
        Click(p, "Trabalhar");
        Assert.Equal("TRABALHO NÃO DISPONÍVEL.", p.txt_notifUI.text);

        // On day 5 the reopened mason panel sends the player back for a weekday.
        PlayerPrefs.SetInt("dia", 5);
        Engine.Frame();
        p.gameObject.SetActive(false);
        p.gameObject.SetActive(true);
        Click(p, "Trabalhar");
        Assert.Equal("VOLTE DURANTE A SEMANA.", p.txt_notifUI.text);
    }
}
