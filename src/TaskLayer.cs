using UnityEngine;

/// <summary>
/// Open and close hooks for a task layer. Every subclass must implement both.
/// </summary>
public abstract class TaskLayer : MonoBehaviour {

	public abstract void TaskHasOpened();
	public abstract void TaskHasClosed();

}
