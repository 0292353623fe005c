/*
 * Wraps a struct value and raises ValueChangeEvent with the new value only when an assignment
 * differs from the stored one by Equals.
 */
using UnityEngine;

/// <summary>
/// Notifies on change of reference.
/// </summary>
public class NotifyValue<T> where T: struct 
{
	public delegate void ValueChange(T value);
	
	private T value;

	public event ValueChange ValueChangeEvent = delegate { };
 
	public T Value
	{
		get  
		{ 
			return value; 
		}
		set 
		{ 
			if(!this.value.Equals(value)) 
			{
				this.value = value;
				ValueChangeEvent(this.value); 
			}
		}
	}
}
