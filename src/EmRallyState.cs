/// <summary>
/// Stage of a rally, worked out by RallyTeamInfo.StateRally.
/// </summary>
public enum EmRallyState
{
    Rallying,   //集结中
    Waiting,    //等待出发
    Marching,   //行军中
    Finish,     //结束
}
