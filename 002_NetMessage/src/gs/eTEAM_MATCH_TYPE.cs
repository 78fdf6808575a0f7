using UnityEngine;

namespace gs {
  /// <summary>
  /// MAX equals the number of match types (2).
  /// </summary>
  public enum eTEAM_MATCH_TYPE
  {
		TEAM_MATCH_TYPE_SINGLE		= 0,
		TEAM_MATCH_TYPE_TEAM		= 1,
		TEAM_MATCH_TYPE_MAX			= 2,

		// other spellings: single play and the (best ball) team play
		NONE						= TEAM_MATCH_TYPE_SINGLE,
		NORMAL						= TEAM_MATCH_TYPE_SINGLE,
		TEAM						= TEAM_MATCH_TYPE_TEAM,
		BESTBALL					= TEAM_MATCH_TYPE_TEAM
  };

}
