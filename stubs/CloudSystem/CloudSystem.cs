// Plain stand-in for the Edelweiss Cloud System's generic bases: components and data that hold nothing and render nothing.
using System;
using UnityEngine;

namespace Edelweiss.CloudSystem
{
    public abstract class Cloud<C, P, D> : MonoBehaviour { }
    [Serializable] public abstract class ParticleData<C, P, D> { }
    [Serializable] public abstract class CreatorData<C, P, D> { }

    public abstract class CustomShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class CustomTintRenderer<C, P, D> : MonoBehaviour { }
    public abstract class CustomVerticalColorRenderer<C, P, D> : MonoBehaviour { }
    public abstract class CustomVerticalColorWithShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class ShurikenShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class ShurikenTintRenderer<C, P, D> : MonoBehaviour { }
    public abstract class ShurikenVerticalColorRenderer<C, P, D> : MonoBehaviour { }
    public abstract class ShurikenVerticalColorWithShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class SimpleCustomShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class SimpleCustomTintRenderer<C, P, D> : MonoBehaviour { }
    public abstract class SimpleCustomVerticalColorRenderer<C, P, D> : MonoBehaviour { }
    public abstract class SimpleCustomVerticalColorWithShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class UnityParticleSystemShadingGroupRenderer<C, P, D> : MonoBehaviour { }
    public abstract class UnityParticleSystemTintRenderer<C, P, D> : MonoBehaviour { }
    public abstract class UnityParticleSystemVerticalColorRenderer<C, P, D> : MonoBehaviour { }
    public abstract class UnityParticleSystemVerticalColorWithShadingGroupRenderer<C, P, D> : MonoBehaviour { }
}
