/*
 * Sixteen empty classes, each closing one generic renderer base from the cloud library over
 * CS_Cloud, CS_ParticleData and CS_CreatorData, so that every rendering variant has a concrete,
 * non-generic type. They form four families (Custom, Shuriken, SimpleCustom, UnityParticleSystem),
 * and each family has four coloring modes: shading group, tint, vertical color, and vertical color
 * with shading group. All behavior comes from the bases, since none of these classes adds members.
 */
using UnityEngine;
using Edelweiss.CloudSystem;

/// <summary>
/// Uses the same three type arguments as CS_Cloud, so this renderer works on the same cloud,
/// particle and creator types.
/// </summary>
public class CS_CustomShadingGroupRenderer : CustomShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_CustomTintRenderer : CustomTintRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_CustomVerticalColorRenderer : CustomVerticalColorRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_CustomVerticalColorWithShadingGroupRenderer : CustomVerticalColorWithShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

/// <summary>
/// The Shuriken family repeats the four coloring modes of the Custom group above.
/// </summary>
public class CS_ShurikenShadingGroupRenderer : ShurikenShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_ShurikenTintRenderer : ShurikenTintRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_ShurikenVerticalColorRenderer : ShurikenVerticalColorRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_ShurikenVerticalColorWithShadingGroupRenderer : ShurikenVerticalColorWithShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

/// <summary>
/// The SimpleCustom family uses the same four-mode pattern.
/// </summary>
public class CS_SimpleCustomShadingGroupRenderer : SimpleCustomShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_SimpleCustomTintRenderer : SimpleCustomTintRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_SimpleCustomVerticalColorRenderer : SimpleCustomVerticalColorRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_SimpleCustomVerticalColorWithShadingGroupRenderer : SimpleCustomVerticalColorWithShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

/// <summary>
/// The UnityParticleSystem family ends the list with the same four modes.
/// </summary>
public class CS_UnityParticleSystemShadingGroupRenderer : UnityParticleSystemShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_UnityParticleSystemTintRenderer : UnityParticleSystemTintRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_UnityParticleSystemVerticalColorRenderer : UnityParticleSystemVerticalColorRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}

public class CS_UnityParticleSystemVerticalColorWithShadingGroupRenderer : UnityParticleSystemVerticalColorWithShadingGroupRenderer<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}
