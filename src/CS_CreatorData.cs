/*
 * Serializable concrete creator data for CS_Cloud, closing the generic CreatorData base.
 */
using System;
using Edelweiss.CloudSystem;

[Serializable]
public class CS_CreatorData : CreatorData<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}
