/*
 * Tests cash seeding and reloading, saving, the market, eating from the inventory, and bar drinks.
 * Foods lists each item's market method, eat method, pref key, price, hunger gain and button-field
 * prefix, so a single loop tests every item the same way. Money is read from both cash_ and the
 * cash pref, which have to agree after every sale.
 */
using UnityEngine;
using Xunit;

public class MoneyTests : Scene
{
    static readonly (string buy, string eat, string key, int price, int gain, string buttons)[] Foods =
    {
        ("Pao_Dormido", "Pao_Comer", "pao", 5, 10, "btn_Pao"),
        ("Batata_Frita", "Batata_Comer", "batatafrita", 10, 20, "btn_Batata"),
        ("Hamburguer", "Hamburguer", "hamburguer", 15, 45, "btn_hamburguer"),
        ("Arroz", "Arroz", "arroz", 20, 70, "btn_arroz"),
        ("Frango", "Frango", "frango", 30, 100, "btn_frango"),
        ("Mingau", "Mingau", "mingau", 15, 50, "btn_mingau"),
        ("Chocolate", "Chocolate", "chocolate", 3, 8, "btn_chocolate"),
        ("Biscoito", "Biscoito", "biscoito", 4, 10, "btn_biscoito"),
        ("Leite", "Leite", "leite", 8, 15, "btn_leite"),
    };

    /// <summary>
    /// Reads by reflection the Button field named by the prefix plus the number: "btn_Pao" and 1
    /// give btn_Pao1.
    /// </summary>
    static bool Usable(inventario inv, string buttons, int n) =>
        ((UnityEngine.UI.Button)typeof(inventario).GetField(buttons + n).GetValue(inv)).interactable;

    [Fact]
    public void Cash_seeds_950_on_a_first_run_and_reloads_when_shown()
    {
        // With no cash pref a cash object seeds 950; turning it off and on rereads the pref, here
        // 400.
        var c = Make<cash>();
        Assert.Equal(950, Pref("cash"));
        Assert.Equal("$950,00", c.txt_cash.text);
        PlayerPrefs.SetInt("cash", 400);
        c.gameObject.SetActive(false);
        c.gameObject.SetActive(true);
        Assert.Equal(400, c.cash_);
        Assert.Equal("$400,00", c.txt_cash.text);
    }

    [Fact]
    public void Savegame_saves_cash_and_the_clock_seconds_while_Q_is_held()
    {
        var money = Make<cash>();
        var clock = Make<timegame>();
        var s = Make<savegame>(x => { x.escript = clock.gameObject; x.cash_painel_script = money.gameObject; });
        money.cash_ = 321;
        Click(s, "Save_money");
        Assert.Equal(321, Pref("cash"));
        Run(3);
        // Holding Q for 0.2 s after 3 s saves the clock's time_sec as Horas, between 3 and 3.3;
        // after release the label shows that value.
        Engine.Press(KeyCode.Q);
        Run(0.2f);
        Assert.Equal(clock.time_sec, PlayerPrefs.GetFloat("Horas"));
        Engine.Release(KeyCode.Q);
        Run(1);
        Assert.Equal(PlayerPrefs.GetFloat("Horas").ToString(), s.txt.text);
        Assert.InRange(PlayerPrefs.GetFloat("Horas"), 3, 3.3f);
    }

    [Fact]
    public void Market_sells_each_item_from_the_cash_the_hud_shows()
    {
        var money = Make<cash>();
        var shop = Make<mercadoui>(m => m.cash_panel = money.gameObject);
        // The prices 5, 10, 15, 20, 30, 15, 3, 4 and 8 total 110, so the loop ends at 840.
        int left = 950;
        foreach (var f in Foods)
        {
            Engine.Frame();
            Click(shop, f.buy);
            left -= f.price;
            Assert.Equal(1, Pref(f.key));
            Assert.Equal(left, money.cash_);
            Assert.Equal(left, Pref("cash"));
            // The notice shows the price less one cent: a price of 5 shows "-$4,99".
            Assert.Equal("-$" + (f.price - 1) + ",99", shop.txt_cashAnimator.text);
            Assert.True(shop._audio_register.isPlaying);
        }
    }

    [Fact]
    public void Market_short_of_cash_changes_nothing_and_exact_cash_leaves_0()
    {
        PlayerPrefs.SetInt("cash", 5);
        var money = Make<cash>();
        var shop = Make<mercadoui>(m => m.cash_panel = money.gameObject);
        Engine.Frame();
        // Cash of 5 can't buy Leite at 8 but can buy Pao_Dormido at exactly 5, leaving 0.
        Click(shop, "Leite");
        Assert.Equal("DINHEIRO INSUFICIENTE!", shop.txt_info.text);
        Assert.False(PlayerPrefs.HasKey("leite"));
        Assert.Equal(5, money.cash_);
        Click(shop, "Pao_Dormido");
        Assert.Equal(0, money.cash_);
        Assert.Equal(0, Pref("cash"));
    }

    static inventario Inventory() => Make<inventario>(i => i.gameObject.AddComponent<AudioSource>(), on: false);

    [Fact]
    public void Inventory_opens_slowed_and_eating_raises_hunger_by_each_food()
    {
        foreach (var f in Foods) PlayerPrefs.SetInt(f.key, 2);
        var inv = Inventory();
        Click(inv, "Active");
        // Opening the inventory slows time to 0.3, and closing it restores 1.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal("2", inv.txt_leite.text);
        foreach (var f in Foods)
        {
            PlayerPrefs.SetInt("fome", 20);
            Engine.Frame();
            Click(inv, f.eat);
            Assert.Equal(1, Pref(f.key));
            // Each food adds its gain, capped at 100: 20 + 100 for Frango gives 100, and 20 + 10
            // for Pao gives 30.
            Assert.Equal(System.Math.Min(20 + f.gain, 100), Pref("fome"));
            Engine.Frame();
            Assert.True(inv.Img_Comemdo.activeSelf);
            // The eating image shows the frame after eating and is gone 4 s later, with its fill
            // back near 1.
            Run(4);
            Assert.False(inv.Img_Comemdo.activeSelf);
            Assert.Equal(1f, inv.img_comendoFillamoun.fillAmount, 1);
        }
        Click(inv, "Active");
        Assert.False(inv.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Gains_cap_at_100_and_the_last_of_a_food_disables_its_buttons()
    {
        foreach (var f in Foods) PlayerPrefs.SetInt(f.key, 1);
        var inv = Inventory();
        Click(inv, "Active");
        foreach (var f in Foods)
        {
            // From 95, every gain (all are 8 or more) reaches the cap, and eating the only one of
            // a food disables both of its buttons.
            PlayerPrefs.SetInt("fome", 95);
            Engine.Frame();
            Assert.True(Usable(inv, f.buttons, 1));
            Click(inv, f.eat);
            Assert.Equal(100, Pref("fome"));
            Assert.False(Usable(inv, f.buttons, 1) || Usable(inv, f.buttons, 2));
        }
    }

    [Fact]
    public void Each_drink_costs_30_and_closes_the_bar_and_none_is_sold_short()
    {
        var money = Make<cash>();
        Engine.Frame();
        foreach (var drink in new[] { "U_bebida", "D_bebida", "T_bebida" })
        {
            var b = Make<bar>(x => { x.script_cash = money.gameObject; x.gameObject.AddComponent<Animator>(); });
            Click(b, drink);
            Assert.Equal(new[] { "uidown" }, b.GetComponent<Animator>().triggers);
            // Each drink triggers "uidown" and closes the bar between 1.9 and 2.1 s.
            Run(1.9f);
            Assert.True(b.gameObject.activeSelf);
            Run(0.2f);
            Assert.False(b.gameObject.activeSelf);
        }
        // Three drinks at 30 each: 950 - 90 = 860.
        Assert.Equal(860, money.cash_);
        Assert.Equal(860, Pref("cash"));

        // With 29 in cash, a drink costing 30 is refused: cash stays the same and no trigger
        // fires.
        money.cash_ = 29;
        var poor = Make<bar>(x => { x.script_cash = money.gameObject; x.gameObject.AddComponent<Animator>(); });
        Click(poor, "T_bebida");
        Assert.Equal(29, money.cash_);
        Assert.Empty(poor.GetComponent<Animator>().triggers);
    }
}
