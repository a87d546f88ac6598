/*
 * Serializable enum of impression-failure codes, numbered upward from zero.
 */
using System;

namespace ChartboostSDK
{
	[Serializable]
	public enum CBImpressionError
	{
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound,
		/// <summary>
		/// Set explicitly to 8, so no member has the value 7; the two members after it are 9 and
		/// 10.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity,
		UserCancellation
	}
}
