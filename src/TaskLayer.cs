/*
 * An abstract Task subtype that makes every subclass supply its own open and close handlers.
 */
using UnityEngine;

public abstract class TaskLayer : Task {

	public abstract override void TaskHasOpened();
	public abstract override void TaskHasClosed();

}
