/// <summary>
/// Holds a task's type, its start, current and goal values in both int and double form, an extra
/// value, and completed and claimed flags. FillFrom copies each of these from a TaskSettings and
/// overwrites whatever was there.
/// </summary>
public class TaskInfo
{
    public TaskType type;
    public int intStart;
    public int intCurrent;
    public int intGoal;
    public int extra;

    public double doubleStart;
    public double doubleCurrent;
    public double doubleGoal;

    public bool isCompleted;
    public bool isClaimed;

    public void FillFrom(TaskSettings task)
    {
        type = task.type;
        intStart = task.intStart;
        intCurrent = task.intCurrent;
        intGoal = task.intGoal;
        extra = task.extra;
        doubleStart = task.doubleStart;
        doubleCurrent = task.doubleCurrent;
        doubleGoal = task.doubleGoal;
        isCompleted = task.isCompleted;
        isClaimed = task.isClaimed;
    }
}
