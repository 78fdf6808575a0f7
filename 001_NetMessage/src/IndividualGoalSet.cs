/*
 * Holds one individual goal row read from XML: the event it belongs to, its own index, the point
 * threshold and two reward slots, each made of a type, a value and a count. Every attribute is
 * required, and a missing attribute or a non-numeric value makes the constructor throw.
 */
using System.Xml;

public class IndividualGoalSet
{
    public int mTeamEvent;

    public int mIndex;
    public int mPoint;

    public TeamEventSet.TeamEventRewardType mRewardType1;
    public int mRewardValue1;
    public int mRewardCount1;

    public TeamEventSet.TeamEventRewardType mRewardType2;
    public int mRewardValue2;
    public int mRewardCount2;

    public IndividualGoalSet(XmlNode node)
    {
        mTeamEvent = int.Parse(node.Attributes["TeamEvent_Index"].Value);

        mIndex = int.Parse(node.Attributes["IndividualGoal_Index"].Value);
        mPoint = int.Parse(node.Attributes["IndividualGoal_Point"].Value);

        // The type text is upper-cased before StringToEnum so that it can match the upper-case
        // member names of TeamEventRewardType.
        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["IndividualGoal_RewardType1"].Value.ToUpper(), ref mRewardType1);
        mRewardValue1 = int.Parse(node.Attributes["IndividualGoal_RewardValue1"].Value);
        mRewardCount1 = int.Parse(node.Attributes["IndividualGoal_RewardCount1"].Value);

        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["IndividualGoal_RewardType2"].Value.ToUpper(), ref mRewardType2);
        mRewardValue2 = int.Parse(node.Attributes["IndividualGoal_RewardValue2"].Value);
        mRewardCount2 = int.Parse(node.Attributes["IndividualGoal_RewardCount2"].Value);
    }
}
