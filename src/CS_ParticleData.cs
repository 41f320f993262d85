/*
 * Serializable concrete particle data for CS_Cloud, closing the generic ParticleData base.
 */
using System;
using Edelweiss.CloudSystem;

[Serializable]
public class CS_ParticleData : ParticleData<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}
