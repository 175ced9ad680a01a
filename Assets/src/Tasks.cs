using System;

/// <summary>
/// The current location's tasks in the save: made when it has none, their progress read from the save, a completed one claimed
/// for its reward in gems (extra) and followed by a task of the same type with a doubled goal and reward.
/// </summary>
public static class Tasks
{
    static LocationSettings Location => GameController.Instance.Location;

    static double Current(TaskType type) => type == TaskType.MONEY ? Location.earned : GameController.Instance.GetGlobalProgress().Item1;

    public static TaskInfo[] Get(Action completed = null)
    {
        LocationSettings location = Location;
        if (location.tasks == null)
        {
            location.tasks = new[] { New(TaskType.FLOORS_COUNT, 5, 5), New(TaskType.MONEY, 1000, 5) };
            location.displayedTasksCount = location.tasks.Length;
        }
        TaskInfo[] infos = new TaskInfo[location.displayedTasksCount];
        for (int i = 0; i < infos.Length; i++)
        {
            ref TaskSettings task = ref location.tasks[i];
            task.doubleCurrent = Current(task.type);
            task.intCurrent = (int)task.doubleCurrent;
            if (!task.isCompleted && task.doubleCurrent >= task.doubleGoal)
            {
                task.isCompleted = true;
                Analytics.SendTaskCompleted(task.type, GameController.Instance.settings.level);
                completed?.Invoke();
            }
            infos[i] = new TaskInfo();
            infos[i].FillFrom(task);
        }
        return infos;
    }

    /// <summary>
    /// Only a completed task pays; false when it is not.
    /// </summary>
    public static bool Claim(int index)
    {
        TaskSettings task = Location.tasks[index];
        if (!task.isCompleted || task.isClaimed)
            return false;
        GameController.Instance.hard += task.extra;
        Analytics.SendTaskClaimed(task.type, GameController.Instance.settings.level);
        Location.tasks[index] = New(task.type, 2 * (task.doubleGoal - task.doubleStart), 2 * task.extra);
        Local.SaveSettings(GameController.Instance);
        return true;
    }

    static TaskSettings New(TaskType type, double span, int reward)
    {
        double start = Current(type);
        Analytics.SendNewTask(type, GameController.Instance.settings.level);
        return new TaskSettings { type = type, extra = reward, intStart = (int)start, intCurrent = (int)start, intGoal = (int)(start + span),
            doubleStart = start, doubleCurrent = start, doubleGoal = start + span };
    }
}
