/*
 * Liveness award definition plus a flag set by a claim reply.
 */
using UnityEngine;

public class LivenessInfoData
{
	public Liveness_awardDef m_def;
	public bool m_bDone;
}
