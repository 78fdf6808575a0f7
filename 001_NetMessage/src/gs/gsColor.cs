/*
 * A colour palette shared through a singleton. It holds a per-rank table with two colours for each
 * rank, built once in the constructor. It also holds static named colours that callers use
 * directly, without the instance.
 */
using UnityEngine;
namespace gs
{
	class gsColor : Singleton<gsColor>
	{
		public Color[][]  mItemRankColor;

		public gsColor()
		{
			// The table has five rows of two entries each. Column 0 is the regular colour, and
			// column 1 is the variant ItemRankColor returns when bIsMaxRank is true.
			mItemRankColor = new Color[5][];
			for( int i=0; i<5; i++)
			{
				mItemRankColor[i] = new Color[2];
			}
			// Row 0 is white in both columns, so the max-rank flag makes no visible difference for
			// that row.
			mItemRankColor[0][0] = Color.white;
			mItemRankColor[0][1] = Color.white;

			mItemRankColor[1][0] = new Color( 0.23f, 0.59f, 0.0f, 1.0f);
			mItemRankColor[1][1] = new Color(	0.23f, 0.9f, 0.0f, 1.0f);

			mItemRankColor[2][0] = new Color( 0.0f, 0.4f, 0.59f, 1.0f);
			mItemRankColor[2][1] = new Color( 0.23f, 0.86f, 0.90f, 1.0f);

			mItemRankColor[3][0] = new Color( 0.59f, 0.0f, 0.45f, 1.0f);
			mItemRankColor[3][1] = new Color( 0.79f, 0.0f, 0.9f, 1.0f);

			mItemRankColor[4][0] = new Color( 1.0f, 0.86f, 0.0f, 1.0f);
			mItemRankColor[4][1] = new Color( 1.0f, 0.7f, 0.0f, 1.0f);
		}

		/// <summary>
		/// An alpha below 1 lets whatever is behind show through: 0.8 here and 0.5 for FadeBlack.
		/// </summary>
		public static Color CaptureBlack = new Color(0f, 0f, 0, 0.8f);

		public static Color FadeBlack = new Color(0f, 0f, 0, 0.5f);

		public static Color SkyBlue = new Color(0.35f, 1f, 1f, 1f);

		public static Color Green = new Color(0.55f, 1f, 0f, 1f);

		public static Color Orange = new Color(1f, 0.7f, 0f, 1f);

		public static Color Gold = new Color(1f, 0.84f, 0f, 1f);

		public static Color SmoothRed = new Color(1f, 0.25f, 0.25f, 1f);

		public static Color TextColor = new Color(1f, 1f, 1f, 0.5f);

		/// <summary>
		/// The three-argument Unity Color constructor sets alpha to 1. The channels here are 0–255
		/// levels divided by 255.
		/// </summary>
		public static Color SmoothRed2 = new Color(1f, 100f / 255f, 100f / 255f);

		public static Color DarkRed = new Color(99f / 255f, 5f / 255f, 0f);

		public static Color LightYellow = new Color(1f, 1f, 0.6f, 1f);

		public static Color Sand = new Color(0.87f, 0.76f, 0.56f, 1f);

		public static Color LightGreen = new Color(0.6f, 1f, 0.6f, 1f);

		public static Color Moss = new Color(0.54f, 0.6f, 0.36f, 1f);

		public static Color Ivory = new Color(1f, 1f, 0.94f, 1f);

		public static Color Brown = new Color(0.59f, 0.29f, 0f, 1f);

		public static Color Navy = new Color(0f, 0f, 0.5f, 1f);

		public static Color DarkGreen = new Color(0f, 0.39f, 0f, 1f);

		public static Color GrayText = new Color(0.6f, 0.6f, 0.6f, 1f);

		public static Color PistachioGreen = new Color(0.58f, 0.77f, 0.45f, 1f);

		public static Color Lemon = new Color(1f, 0.97f, 0.45f, 1f);

		public static Color YellowGreen = new Color(0.6f, 0.8f, 0.2f, 1f);

		public static Color Mellon = new Color(0.6f, 0.9f, 0.4f, 1f);


		public Color ItemRankColor(int nItemRank, bool bIsMaxRank = false)
		{
			// nItemRank indexes the table directly, so it must be 0–4; any other value throws
			// IndexOutOfRangeException.
			if(bIsMaxRank)
				return mItemRankColor[nItemRank][1];
			
			return mItemRankColor[nItemRank][0];
		}
	}

}
