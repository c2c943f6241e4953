/*
 * Toggles radio only when the processed message was sent by the configured button.
 */
using UnityEngine;

public class ChangeRadio : UIMsgProcessor 
{
    public Radio radio;

    public GameObject button;

    public override void process()
    {
        if (sender == button)
        {
            radio.changeState();
        }
    }
}
