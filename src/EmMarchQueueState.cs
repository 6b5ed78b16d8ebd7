/// <summary>
/// The push state of a march's queue; DELETE is the queue's cancel state.
/// </summary>
public enum EmMarchQueueState
{
    DELETE = QuePushState.CANCEL,
}
