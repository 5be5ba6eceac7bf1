/// <summary>
/// Successful is value zero, so a default or unset status reads as Successful.
/// </summary>
public enum ActionStatus
{
    // The action has ended successfully.
    Successful,

    // The action has ended unsuccessfully due something going wrong.
    Unsuccessful,

    // The action is still in progress.
    Ongoing,
}
