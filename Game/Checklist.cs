using System.Linq;
using System;
using System.Collections.Generic;

/// <summary>
/// This is useful (for example) if you want to check that several different things have been completed before performing
/// some additional task - e.g. loading assets, or checking for several actions on the player, that unlock other things for them.
/// </summary>
[Serializable]
public class Checklist {
	public SortedList<string, bool> elements = new SortedList<string, bool>();
	public event Action AllDone = () => {};
		
	public Checklist(params string[] elements){
		foreach(string element in elements){
			Add(element);
		}
	}
	
	public void Add(string element){
		// Adding an existing name resets it to incomplete.
		elements[element] = false;	
	}
	
	/// <summary>
	/// Unknown names are added as already done. Once everything is complete, AllDone fires again on
	/// every later call.
	/// </summary>
	public void Complete(string element){
		elements[element] = true;
		if (Ready()){
			AllDone();
		}
	}
	
	public bool Ready(){
		return elements.Values.All(x => x == true);
	}
	
}
