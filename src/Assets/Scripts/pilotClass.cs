/*
 * Holds a pilot's name, car number and time, ordered by time.
 */
using System;

public class pilotClass : IComparable<pilotClass>{

	public string name;
	public int auto;

	public float timer;

	public pilotClass(string newName, int newAuto, float newTimer){
	
		name = newName;
		auto = newAuto;

		timer = newTimer;

	}

	public int CompareTo(pilotClass other)
	{
		if (other == null)
		{
			return 1;
		}

		// Sorts ascending by timer; a null other ranks first.
		return timer.CompareTo(other.timer);

	}



}
