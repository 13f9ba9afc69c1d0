using UnityEngine;

/// <summary>
/// Base class for components that react to a trigger's start, success and failure.
/// </summary>
public abstract class TriggerSuccessFailureController : MonoBehaviour 
{
	public abstract void  Success();
public abstract void  Failure();
public abstract void  TriggerStart();
}
