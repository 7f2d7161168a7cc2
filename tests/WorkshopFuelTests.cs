/*
 * Tests the paint workshop and the fuel systems through their UI handlers, trigger zones and
 * PlayerPrefs keys. Hud seeds the saved cash and builds the cash component. The workshop panel,
 * pump UI and tow screen all reach that component through cash_panel, so every charge is checked
 * both on money.cash_ and on the saved key. Car, Workshop, Pump, Tank and Tow build the reused
 * objects. Where two objects refer to each other, the second reference is set after both exist.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkshopFuelTests : Scene
{
    /// <summary>
    /// Set only by Hud. Hud must therefore run before Workshop, Pump or Tow, which read
    /// money.gameObject.
    /// </summary>
    cash money;

    void Hud(int cash)
    {
        PlayerPrefs.SetInt("cash", cash);
        money = Make<cash>();
        Engine.Frame();
    }

    /// <summary>
    /// The car is tagged car&lt;n&gt;, and car_tag names the preference key that stores its colour.
    /// mat_car gets a fresh Material so the test can read its colour.
    /// </summary>
    static savetuning Car(int n = 1) => Make<savetuning>(t => { t.mat_car = new Material(); t.car_tag = "corcar" + n; }, "car" + n);

    oficina Workshop(out interaoficina zone, out tunioptions prompt)
    {
        // txt_comprado gets a Text so the result message can be read. The panel stays inactive
        // until Sim opens it.
        var panel = Make<oficina>(o => { o.cash_panel = money.gameObject; o.txt_comprado.AddComponent<Text>(); }, on: false);
        var ask = prompt = Make<tunioptions>(t => t.Ui_oficina = panel.gameObject, on: false);
        var z = zone = Make<interaoficina>(i => i.ui_active = ask.gameObject);
        // The zone is created after the panel it leads to, so the panel's link back to the zone is
        // set here.
        panel.intera_oficina = z.gameObject;
        return panel;
    }

    [Fact]
    public void Workshop_charges_100_a_new_colour_picked_in_that_visit_and_sends_each_car_out()
    {
        Hud(950);
        var car = Car();
        var o = Workshop(out var zone, out var prompt);
        Enter(zone, car.gameObject);
        Assert.True(prompt.gameObject.activeSelf);
        Assert.Same(car.gameObject, zone.carro);
        // Entering the zone with a car records that car, shows the prompt and stops time. Sim then
        // opens the panel and workshop camera at a time scale of 0.1.
        Assert.Equal(0, Time.timeScale);
        Click(prompt, "Sim");
        Assert.True(o.gameObject.activeSelf && prompt.cam_oficina.activeSelf);
        Assert.Equal(0.1f, Time.timeScale);

        Click(o, "Paint_Azul");
        Assert.Equal(Color.blue, car.mat_car.color);
        // Saving a new colour charges 100, taking 950 to 850, and stores "azul" under corcar1.
        Click(o, "Save");
        Assert.Equal("COMPRADO!", o.txt_comprado.GetComponent<Text>().text);
        Assert.Equal(850, money.cash_);
        Assert.Equal(850, Pref("cash"));
        Assert.Equal("azul", PlayerPrefs.GetString("corcar1"));
        o.txt_comprado.SetActive(false);
        // Saving again without picking a new colour charges nothing and shows no message. Picking
        // yellow then charges 100 again, giving 750.
        Click(o, "Save");
        Assert.False(o.txt_comprado.activeSelf);
        Assert.Equal(850, money.cash_);
        Click(o, "Paint_Amarelo");
        Click(o, "Save");
        Assert.Equal(750, money.cash_);
        Assert.Equal(750, Pref("cash"));
        Assert.Equal("amarelo", PlayerPrefs.GetString("corcar1"));

        // Exit restores normal time and hides the workshop. The car stays enabled for about 3 s
        // and then disables itself.
        Click(o, "Exit");
        Assert.Equal(1, Time.timeScale);
        Assert.False(o._camera.activeSelf || o.gameObject.activeSelf);
        Assert.True(car.enabled);
        Run(3.1f);
        Assert.False(car.enabled);

        Leave(zone, car.gameObject);
        Assert.False(prompt.gameObject.activeSelf);
        // poscarro is added disabled so its target and camera can be set before it starts, and
        // enabling it starts the exit.
        var exit = Wire<poscarro>(zone.gameObject, p => { p.enabled = false; p.pos_car.position = new Vector3(0, 0, 30); p.cam_oficina.SetActive(true); });
        exit.enabled = true;
        // Within 2.9 s the car is at pos_car, enabled, and the workshop camera is off. By 5 s
        // poscarro has disabled itself.
        Run(2.9f);
        Assert.Equal(new Vector3(0, 0, 30), car.transform.position);
        Assert.True(car.enabled);
        Assert.False(exit.cam_oficina.activeSelf);
        Run(2.1f);
        Assert.False(exit.enabled);

        var second = Car(2);
        Enter(zone, second.gameObject);
        Click(prompt, "Sim");
        // The blue and yellow picks belonged to the first car's visit, so saving for the second
        // car charges nothing and stores no colour.
        Click(o, "Save");
        Assert.Equal(750, money.cash_);
        Assert.False(PlayerPrefs.HasKey("corcar2"));
        Click(o, "Exit");
        Leave(zone, second.gameObject);
        // Running the exit again shows it sends out whichever car is in the zone, not only the
        // first one.
        exit.cam_oficina.SetActive(true);
        exit.enabled = true;
        Run(2.9f);
        Assert.Equal(new Vector3(0, 0, 30), second.transform.position);
        Assert.False(exit.cam_oficina.activeSelf);
    }

    [Fact]
    public void Workshop_refuses_without_cash_or_colour_and_tuning_applies_saved_colours()
    {
        Hud(99);
        var car = Car();
        // A car with no saved colour starts red.
        Assert.Equal(Color.red, car.mat_car.color);
        var o = Workshop(out var zone, out var prompt);
        Enter(zone, car.gameObject);
        // Nao closes the prompt and restores normal time without opening the panel.
        Click(prompt, "Nao");
        Assert.False(prompt.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        o.gameObject.SetActive(true);
        // Save with no colour picked does nothing. With green picked but only 99 against the price
        // of 100, it reports insufficient cash and charges nothing.
        Click(o, "Save");
        Assert.False(o.txt_comprado.activeSelf);
        Click(o, "Paint_Verde");
        Click(o, "Save");
        Assert.Equal("DINHEIRO INSUFICIENTE!", o.txt_comprado.GetComponent<Text>().text);
        Assert.Equal(99, money.cash_);

        var colours = new (string, Color)[] { ("verde", Color.green), ("azul", Color.blue), ("preto", Color.black), ("branco", Color.white), ("amarelo", Color.yellow), ("vermelho", Color.red) };
        foreach (var (name, colour) in colours)
        {
            PlayerPrefs.SetString("corcar1", name);
            // Re-enabling the car reapplies the colour whose name is saved under corcar1.
            car.enabled = false;
            car.enabled = true;
            Assert.Equal(colour, car.mat_car.color);
        }
    }

    uiposto Pump(out interaposto one, out interaposto two)
    {
        var a = one = Make<interaposto>(s => s.number = 1);
        var b = two = Make<interaposto>(s => s.number = 2);
        // The pump UI starts inactive, and each test opens it after a car enters a station.
        return Make<uiposto>(u => { u.intera_posto1 = a.gameObject; u.intera_posto2 = b.gameObject; u.cash_panel = money.gameObject; }, on: false);
    }

    /// <summary>
    /// The tank's panel gets a uigas, and the tag decides which car the tank belongs to.
    /// </summary>
    static gasolina Tank(string key, string tag) => Make<gasolina>(g => { g.gas_car = key; g.panel_gasolina.AddComponent<uigas>(); }, tag);

    [Fact]
    public void Pump_fills_3_for_2_cash_every_2_s_up_to_100_for_the_car_at_either_station_counting_each_visit_and_a_new_car_is_full()
    {
        Hud(950);
        PlayerPrefs.SetFloat("gas_car2", 90);
        var first = Tank("gas_car1", "car1");
        var second = Tank("gas_car2", "car2");
        var u = Pump(out var one, out var two);
        Enter(one, first.gameObject);
        Assert.True(one.ui_active.activeSelf);
        // Entering sets verifica_posto to the station's number, and leaving resets it to 0.
        Assert.Equal(1, one.verifica_posto);
        u.gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal("100%", u.txt_gasolina.text);
        // Car 1 has no saved fuel and reads 100%, so Abastecer does not start and the button keeps
        // its label.
        Click(u, "Abastecer");
        Assert.Equal("ABASTECER", u.txt_btn_gas.text);
        Click(u, "Exit");
        Leave(one, first.gameObject);
        Assert.Equal(0, one.verifica_posto);

        Enter(two, second.gameObject);
        u.gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal("90%", u.txt_gasolina.text);
        Click(u, "Abastecer");
        Assert.Equal("PARAR", u.txt_btn_gas.text);
        // One 2 s step adds 3 L for 2 cash, taking 90 to 93 and 950 to 948.
        Run(2.15f);
        Assert.Equal(93, PlayerPrefs.GetFloat("gas_car2"));
        Assert.Equal(948, money.cash_);
        Assert.Equal(948, Pref("cash"));
        Assert.Equal("+3 L", u.gas_add.text);
        Assert.Equal("-$2,00", u.cash_gato.text);
        // A second press stops refuelling, so more time adds nothing.
        Click(u, "Abastecer");
        Run(2.15f);
        Assert.Equal(93, PlayerPrefs.GetFloat("gas_car2"));
        Assert.Equal("ABASTECER", u.txt_btn_gas.text);

        Click(u, "Exit");
        u.gameObject.SetActive(true);
        Engine.Frame();
        Click(u, "Abastecer");
        // Steps at 2, 4 and 6 s take 93 to 96, then 99, then 100, capped. That charges 3 × 2 = 6
        // and shows +9 L, and refuelling stops on its own when full.
        Run(9);
        Assert.Equal(100, PlayerPrefs.GetFloat("gas_car2"));
        Assert.Equal(100, second.gas);
        Assert.Equal(942, money.cash_);
        Assert.Equal("+9 L", u.gas_add.text);
        Assert.Equal("-$6,00", u.cash_gato.text);
        Assert.Equal("ABASTECER", u.txt_btn_gas.text);
        // At 100% a press does not start refuelling.
        Click(u, "Abastecer");
        Assert.Equal("ABASTECER", u.txt_btn_gas.text);
    }

    [Fact]
    public void Pump_needs_2_cash()
    {
        Hud(1);
        var car = Tank("gas_car1", "car1");
        var u = Pump(out var one, out _);
        Enter(one, car.gameObject);
        u.gameObject.SetActive(true);
        Engine.Frame();
        // With 1 cash, the first step is refused with the insufficient-cash panel and nothing is
        // charged.
        Click(u, "Abastecer");
        Run(2.15f);
        Assert.True(u.info_panel.activeSelf);
        Assert.Equal("DINHEIRO INSUFICIENTE!", u.txt_info_panel.text);
        Assert.Equal(1, money.cash_);
    }

    uigas Tow(out gasolina tank)
    {
        // The car stays inactive until gasolina's panel points at the tow screen. Its car1 tag
        // makes tag_car read gas_car1.
        var car = Obj("car1", false);
        var tow = Make<uigas>(t => { t.cash_panel = money.gameObject; t.car1 = car; t.pos_postogasolina.position = new Vector3(20, 0, 0); });
        tank = Wire<gasolina>(car, g => g.panel_gasolina = tow.gameObject);
        car.SetActive(true);
        return tow;
    }

    [Fact]
    public void Fuel_drops_every_15_s_alerts_and_a_tow_for_30_brings_the_car_to_the_station()
    {
        Hud(950);
        var tow = Tow(out var tank);
        Assert.Equal("gas_car1", tow.tag_car);
        // Fuel falls by 1 every 15 s: 100 becomes 99, shown as 99% with a fill of 0.99.
        Run(15.1f);
        Assert.Equal(99, PlayerPrefs.GetFloat("gas_car1"));
        Assert.Equal("99%", tank.text_gasolina.text);
        Assert.Equal(0.99f, tank.img_gasolina.fillAmount, 3);
        Assert.False(tank.alert_abasteca.activeSelf);
        // 46 falls to 45, which brings up the refuel alert that 99 did not.
        tank.gas = 46;
        Run(15.1f);
        Assert.True(tank.alert_abasteca.activeSelf);
        // Reaching 0 shows the mechanic button.
        tank.gas = 1;
        Run(15.1f);
        Assert.Equal(0, PlayerPrefs.GetFloat("gas_car1"));
        Assert.True(tank.btn_mecanico.activeSelf);

        // The tow costs 30, taking 950 to 920. It fades the screen and within 3.4 s moves the car
        // to the station position.
        Click(tow, "Btn_mecanico");
        Assert.Equal(920, Pref("cash"));
        Assert.True(tow.fade_in.activeSelf);
        Run(3.4f);
        Assert.Equal(new Vector3(20, 0, 0), tank.transform.position);
    }

    [Fact]
    public void A_tow_short_of_cash_moves_nothing()
    {
        Hud(29);
        var tow = Tow(out var tank);
        // With 29 cash the tow is refused: the no-money panel shows, and both the car and the cash
        // stay as they were.
        Click(tow, "Btn_mecanico");
        Run(3.4f);
        Assert.True(tow.sem_money.activeSelf);
        Assert.Equal(Vector3.zero, tank.transform.position);
        Assert.Equal(29, money.cash_);
    }
}
