/*
 * Exercises the car scripts: the dealer selling from saved cash, cars placed from saved street or
 * garage flags, and a player getting in, driving and getting out. Dealer, Vehicle and Player build
 * the object graphs the tests need. Prefs carry state between scripts, so each test sets its keys
 * before building what reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarTests : Scene
{
    /// <summary>
    /// Each buy slot gets a Button so its interactable flag can be read; car 2's delivery point is
    /// put at (4, 0, 8) and the canvases are switched on so the test can see the dealer hide and
    /// restore them.
    /// </summary>
    lojacar Dealer() => Make<lojacar>(l =>
    {
        foreach (var b in new[] { l.btn_buycar1, l.btn_buycar2, l.btn_buycar3 }) b.AddComponent<Button>();
        l.transf_car2.localPosition = new Vector3(4, 0, 8);
        foreach (var c in l.canvas) c.SetActive(true);
    });

    static bool Buyable(GameObject button) => button.GetComponent<Button>().interactable;

    [Fact]
    public void Dealer_sells_and_delivers_a_car_once()
    {
        PlayerPrefs.SetInt("cash", 5000);
        // A saved buycarro1 of 1 marks car 1 as owned, so its buy button is expected to start
        // disabled.
        PlayerPrefs.SetInt("buycarro1", 1);
        var l = Dealer();
        Assert.False(l.canvas[0].activeSelf || l.canvas[1].activeSelf);
        Assert.Equal("$5000,00", l.txt_cash.text);
        Assert.False(Buyable(l.btn_buycar1));
        Assert.True(Buyable(l.btn_buycar2) && Buyable(l.btn_buycar3));

        // Car 2 is expected to cost 2500: cash falls from 5000 to 2500, the car appears at its
        // delivery point and the dealer closes, turning both canvases back on.
        Click(l, "Comprar_2");
        Assert.Equal(2500, Pref("cash"));
        Assert.True(l.carro_2.activeSelf);
        Assert.Equal(new Vector3(4, 0, 8), l.carro_2.transform.localPosition);
        Assert.Equal(1, Pref("buycarro2"));
        Assert.Equal("CARRO ENTREGUE!", l.txt_infopanel.text);
        Assert.False(l.gameObject.activeSelf);
        Assert.True(l.canvas[0].activeSelf && l.canvas[1].activeSelf);

        l.gameObject.SetActive(true);
        Assert.False(Buyable(l.btn_buycar2));
        // With 2500 left, car 3 is refused: the low-money notice shows, no pref is written and the
        // dealer stays open.
        Click(l, "Comprar_3");
        Assert.True(l.dinheiro_insuficiente.activeSelf);
        Assert.Equal(2500, Pref("cash"));
        Assert.False(l.carro_3.activeSelf || PlayerPrefs.HasKey("buycarro3"));
        Assert.True(l.gameObject.activeSelf);
        Click(l, "Sair");
        Assert.False(l.gameObject.activeSelf);
        Assert.True(l.canvas[0].activeSelf && l.canvas[1].activeSelf);
    }

    [Fact]
    public void Cars_start_where_they_were_left_in_the_street_or_a_garage()
    {
        PlayerPrefs.SetInt("buycarro1", 1);
        PlayerPrefs.SetInt("estacionacar1", 1);
        var car1 = Make<loadcar>(c => { c.tipo_car = 1; c.buycarro = "buycarro1"; c.estaciona_car1.localPosition = new Vector3(3, 0, 3); }, "car1");
        var car2 = Make<loadcar>(c => { c.tipo_car = 2; c.buycarro = "buycarro2"; }, "car2");
        Engine.Frame();
        Assert.Equal(new Vector3(3, 0, 3), car1.transform.localPosition);
        Assert.False(car2.gameObject.activeSelf);

        savecar Garage() => Make<savecar>(g => { g.carro1 = car1.gameObject; g.garage_casa.localPosition = new Vector3(7, 0, 0); });
        var garage = Garage();
        // Entering the garage swaps car1's street flag estacionacar1 for carrosalvacasa2, and
        // leaving swaps them back.
        Enter(garage, car1.gameObject);
        Assert.Equal(1, Pref("carrosalvacasa2"));
        Assert.False(PlayerPrefs.HasKey("estacionacar1"));
        Assert.Equal("CARRO ESTACIONADO.", garage.txt_infopanel.text);
        Leave(garage, car1.gameObject);
        Assert.False(PlayerPrefs.HasKey("carrosalvacasa2"));
        Assert.True(PlayerPrefs.HasKey("estacionacar1"));
        // Re-entering saves the car at home again, which the next garage reads after one frame to
        // put car1 at (7, 0, 0).
        Enter(garage, car1.gameObject);

        var next = Garage();
        Engine.Frame();
        Assert.Equal(new Vector3(7, 0, 0), car1.transform.localPosition);
        Enter(next, car1.gameObject);
        Assert.False(next.info_panel.activeSelf);
    }

    /// <summary>
    /// The tag passed in decides how the vehicle is handled. Fuel is wired but disabled, and the
    /// exit point is set to (9, 0, 0) so the player's landing spot can be compared.
    /// </summary>
    GameObject Vehicle(string tag, Joystick joy) => Make<vehicle_enable>(v =>
    {
        v.gameObject.AddComponent<Rigidbody>();
        v.posicao_car_exit.AddComponent<col_exitcar>();
        v.pos_exit_car.position = new Vector3(9, 0, 0);
        Wire<car>(v.gameObject, c => c._joystick = joy);
        Wire<gasolina>(v.gameObject, g => { g.panel_gasolina.AddComponent<uigas>(); g.enabled = false; });
    }, tag).gameObject;

    /// <summary>
    /// Builds an inactive player carrying the components that getting in and out toggle, then
    /// activates it and steps one frame.
    /// </summary>
    static entervehiclemobile Player()
    {
        var go = Obj("Player", false);
        go.AddComponent<Rigidbody>();
        go.AddComponent<CapsuleCollider>();
        go.AddComponent<AudioSource>();
        Wire<mobilecontrol>(go);
        Wire<pos_car>(go);
        var p = Wire<entervehiclemobile>(go);
        go.SetActive(true);
        Engine.Frame();
        return p;
    }

    [Fact]
    public void Getting_in_drives_the_car_and_getting_out_needs_a_free_door()
    {
        var joy = Part<Joystick>();
        var carro = Vehicle("car1", joy);
        var p = Player();
        Touch(p, carro);
        Assert.True(p.ui_porta_carro.activeSelf);
        Assert.Same(carro.GetComponent<vehicle_enable>().pos2_car, p.GetComponent<pos_car>().pos2);

        Click(p, "Btn_Porta");
        Run(0.2f);
        Assert.True(p.dentro_carro && p.ui_car.activeSelf && p.desativa_objcts[1].activeSelf);
        Assert.False(p.GetComponent<mobilecontrol>().enabled || p.GetComponent<CapsuleCollider>().enabled || p.GetComponent<Rigidbody>().useGravity);
        Assert.False(p.GetComponent<AudioSource>().enabled || p.ui_player.activeSelf);
        joy.Drag(new Vector2(0, 1));
        Run(1);
        Assert.InRange(carro.transform.position.z, 9, 11);

        var exit = carro.GetComponent<vehicle_enable>().posicao_car_exit;
        var wall = Obj();
        // An ordinary object in the exit trigger blocks the door, so the player stays seated and
        // gets the blocked-door notice.
        Enter(exit.GetComponent<col_exitcar>(), wall);
        Click(p, "Btn_Porta");
        Run(0.2f);
        Assert.True(p.dentro_carro);
        Assert.Equal("IMPOSSÍVEL ABRIR PORTA!", p.txt_info_panel.text);

        Leave(exit.GetComponent<col_exitcar>(), wall);
        // Once the wall leaves and an "ig_colisao" object enters, the player is expected out
        // within 0.2 s without another click, standing at the exit point.
        Enter(exit.GetComponent<col_exitcar>(), Obj("ig_colisao"));
        Run(0.2f);
        Assert.False(p.dentro_carro);
        Assert.Equal(new Vector3(9, 0, 0), p.transform.position);
        Assert.True(p.GetComponent<mobilecontrol>().enabled && p.GetComponent<CapsuleCollider>().enabled && p.ui_player.activeSelf);
        Assert.False(carro.GetComponent<car>().enabled);
        Assert.True(carro.GetComponent<Rigidbody>().isKinematic);
        // The car stays kinematic right after the exit and is expected to be free again 2.1 s
        // later.
        Run(2.1f);
        Assert.False(carro.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void The_truck_is_driven_without_the_fuel_gauge()
    {
        var truck = Vehicle("truck", Part<Joystick>());
        var p = Player();
        Touch(p, truck);
        Click(p, "Btn_Porta");
        Run(0.2f);
        Assert.True(p.dentro_carro && truck.GetComponent<car>().enabled);
        // With the "truck" tag the car is driven as usual, but desativa_objcts[1] stays off.
        Assert.False(p.desativa_objcts[1].activeSelf);
    }
}
