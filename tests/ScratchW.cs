using System;
using System.IO;
using Xunit;
public class ScratchW
{
    [Fact]
    public void Run()
    {
        var w = new StringWriter();
        var old = Console.Error;
        Console.SetError(w);
        var t = new WeaponTests();
        foreach (var m in typeof(WeaponTests).GetMethods())
        {
            if (m.GetCustomAttributes(typeof(FactAttribute), false).Length == 0) continue;
            w.WriteLine("=== " + m.Name);
            try { m.Invoke(t, null); } catch (Exception e) { w.WriteLine("FAIL " + e.InnerException?.Message); }
        }
        // a normal match for 20 s
        w.WriteLine("=== match 20s");
        var p = typeof(WeaponTests).GetMethod("StartMatch", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Static);
        p.Invoke(null, null);
        TestGame.Run(20f);
        Console.SetError(old);
        File.WriteAllText("/tmp/w-err.txt", w.ToString());
    }
}
