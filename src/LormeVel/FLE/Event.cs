/*
 * Declares two callback signatures for events: one receives a CEvent and one takes no arguments.
 */
using UnityEngine;

namespace LormeVel.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);
	public delegate void EventHandlerFunction();
}
