// Stand-in for the effects pack's WFX_Demo demo script: spawns the selected example effect.
using UnityEngine;

public class WFX_Demo : MonoBehaviour
{
    public GameObject[] ParticleExamples;
    public int exampleIndex = 0;

    /// <summary>A new instance of the selected effect; the caller places it.</summary>
    public GameObject spawnParticle()
    {
        return Instantiate(ParticleExamples[exampleIndex]) as GameObject;
    }
}
