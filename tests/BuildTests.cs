/*
 * Tests two assembled setups: a car that follows the joystick only while its seat flag is set, and
 * the pause menu's code "1" switching on the frame-rate readout.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildTests : Scene
{
    [Fact]
    public void Seated_car_follows_the_joystick_and_stays_when_switched_off()
    {
        var joy = Part<Joystick>();
        var truck = Make<car>(c => c._joystick = joy, on: false).gameObject;
        truck.AddComponent<Rigidbody>();
        var seat = Wire<vehicle_enable>(truck, v => v.posicao_car_exit.AddComponent<col_exitcar>());
        truck.SetActive(true);
        seat.ativa_car_script = true;
        Engine.Frame();
        joy.Drag(new Vector2(0, 1));
        // Full-up stick for one second is expected to carry the truck about 10 units along z,
        // within 0.5.
        Run(1);
        Assert.Equal(10, truck.transform.position.z, 0.5f);
        joy.Drag(new Vector2(1, 0));
        Run(1);
        // Full-right for one more second should turn the heading to 70 degrees from +z, measured
        // as Atan2 of forward's x over z.
        Assert.Equal(70, System.Math.Atan2(truck.transform.forward.x, truck.transform.forward.z) * 180 / System.Math.PI, 2);

        seat.ativa_car_script = false;
        Engine.Frame();
        joy.Drag(new Vector2(0, 1));
        var at = truck.transform.position;
        Run(1);
        Assert.Equal(at, truck.transform.position);
    }

    [Fact]
    public void Pause_code_1_switches_on_the_fps_readout()
    {
        var readout = Make<fps>(f => f.enabled = false);
        var menu = Make<pause>(p => p._canvas_fps = readout.gameObject);
        Time.timeScale = 0.1f;
        menu.txt_codigo.text = "1";
        Click(menu, "Btn_ativarcodigos");
        Engine.Frame(1 / 30f);
        Assert.Equal("30 FPS", readout.txt_fps.text);
    }
}
