/*
 * Enumerates the Facebook session login behaviours and default audience settings.
 */
using UnityEngine;


namespace Prime31
{
	public enum FacebookSessionLoginBehavior
	{
		SSO_ONLY,
		SSO_WITH_FALLBACK,
		SUPPRESS_SSO
	}


	public enum FacebookSessionDefaultAudience
	{
		None,
		OnlyMe,
		Friends,
		Everyone
	}
}
