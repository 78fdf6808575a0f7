using UnityEngine;

namespace gs {
  /// <summary>
  /// MAX equals the number of match types (2).
  /// </summary>
  public enum eTEAM_MATCH_TYPE
  {
		TEAM_MATCH_TYPE_SINGLE		= 0,
		TEAM_MATCH_TYPE_TEAM		= 1,
		TEAM_MATCH_TYPE_MAX			= 2
  };

}
