using System.Globalization;
using NetMessage;

namespace gs
{
	/// <summary>
	/// Names the game builds from its data: texture names of items and grades, localized names of
	/// grades, characters, tees and money, and the macros the localized texts carry.
	/// </summary>
	public static class gsString
	{
		// Folder of the GUI textures under Resources.
		public const string TEXTURE_PATH = "TexturesGUI/";

		// A line break inside a localized text; the font code steps over its 4 characters.
		public const string LineFeedMacro = "#$#$";
		// Stands for the player's nickname inside a localized text.
		public const string PlayerNameMacro = "#$PN";

		public static string GetItemTextureName(int itemId)
		{
			return GetItemTextureName(Singleton<ItemManager>.Instance.GetItem(itemId));
		}

		public static string GetItemTextureName(ItemBase item)
		{
			return (item != null) ? item.m_strImageFile : string.Empty;
		}

		/// <summary>
		/// The rank's name without "_RANK", e.g. RARE for RARE_RANK.
		/// </summary>
		public static string GetItemRank(int rank)
		{
			return ((eITEM_RANK)rank).ToString().Replace("_RANK", string.Empty);
		}

		/// <summary>
		/// The name of the value that starts with prefix, without it: the enums also hold other
		/// spellings of some values.
		/// </summary>
		private static string EnumName(System.Type type, int value, string prefix)
		{
			foreach (string name in System.Enum.GetNames(type))
			{
				if (name.StartsWith(prefix) && (int)System.Enum.Parse(type, name) == value)
					return name.Substring(prefix.Length);
			}
			return value.ToString();
		}

		/// <summary>
		/// e.g. NATIONAL_PRO_C for CHAR_NATIONAL_PRO_C.
		/// </summary>
		private static string GradeName(int grade)
		{
			return EnumName(typeof(eCHAR_GRADE), grade, "CHAR_");
		}

		/// <summary>
		/// The first letter of each word of the grade's name, e.g. NPC for NATIONAL_PRO_C.
		/// </summary>
		public static string GradeImgInitial(int grade)
		{
			string initial = string.Empty;
			foreach (string word in GradeName(grade).Split('_'))
			{
				if (word.Length > 0)
					initial += word[0];
			}
			return initial;
		}

		public static string GradeEngBig(eCHAR_GRADE grade)
		{
			return GradeName((int)grade).Replace('_', ' ');
		}

		public static string UserGrade(eCHAR_GRADE grade)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("GradeName_TEXT_" + GradeName((int)grade), false);
		}

		public static string GradeImgName(int grade)
		{
			return "ios_img_grade_" + GradeImgInitial(grade).ToLower();
		}

		public static string GradeBGImgName(int grade)
		{
			return "ios_img_grade_bg_" + GradeImgInitial(grade).ToLower();
		}

		public static string GradeCircleImgName(int grade)
		{
			return "ios_img_grade_circle_" + GradeImgInitial(grade).ToLower();
		}

		public static string GradeIconImg(int grade)
		{
			return "ios_img_grade_icon_" + GradeImgInitial(grade).ToLower();
		}

		public static string GradeTextImg(int grade)
		{
			return "ios_img_grade_text_" + GradeImgInitial(grade).ToLower();
		}

		public static string MyGradeCircleImg()
		{
			return GradeCircleImgName(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
		}

		public static string MyGradeIconImg()
		{
			return GradeIconImg(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
		}

		public static string MyGradeTextImg()
		{
			return GradeTextImg(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
		}

		/// <summary>
		/// e.g. PLAYER_eve_KEY for EVE_CHAR.
		/// </summary>
		public static string CharName(eCHAR_NUMBER charNumber)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_" + charNumber.ToString().Replace("_CHAR", string.Empty).ToLower() + "_KEY", false);
		}

		public static string TeeName(int tee)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("TeeName_" + tee, false);
		}

		/// <summary>
		/// e.g. strkey_GP for the server's money code 0.
		/// </summary>
		public static string MoenyName(int moneyType)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_" + EnumName(typeof(eMONEY_TYPE), moneyType, "MONEY_TYPE_"), false);
		}

		/// <summary>
		/// The month's short English name, e.g. Mar for 3.
		/// </summary>
		public static string GetMonth(int month)
		{
			return CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(month);
		}

		public static string ArchiveMarkImg(int dataIndex)
		{
			return string.Format("ios_img_archive_mark_{0:000}", dataIndex);
		}
	}
}
