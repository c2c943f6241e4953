// Stand-in for the in-app billing plug-in: every payment asked for answers unpaid.
using UnityEngine;

public static class Billing
{
    public delegate void PayResult(bool paid);

    public static void Pay(string product, PayResult result)
    {
        Debug.Log("Billing " + product + ": not paid");
        result(false);
    }
}
