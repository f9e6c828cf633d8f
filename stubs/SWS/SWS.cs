// Stand-in for the waypoint system: a path of waypoints, and navMove, which walks its object along
// the path with its NavMeshAgent and sends each waypoint's messages when it gets there.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints = new Transform[0];
	}

	[Serializable]
	public class MessageOptions
	{
		public enum ValueType { Object }

		public List<string> message = new List<string>();
		public List<ValueType> type = new List<ValueType>();
		public List<UnityEngine.Object> obj = new List<UnityEngine.Object>();
	}

	/// <summary>
	/// One option a waypoint, by index.
	/// </summary>
	[Serializable]
	public class Messages
	{
		public List<MessageOptions> list = new List<MessageOptions>();

		public MessageOptions GetMessageOption(int waypoint)
		{
			while (list.Count <= waypoint)
				list.Add(new MessageOptions());
			return list[waypoint];
		}

		/// <summary>
		/// Gives every message of the option a type and a value.
		/// </summary>
		public void FillOptionWithValues(MessageOptions option)
		{
			while (option.type.Count < option.message.Count)
				option.type.Add(MessageOptions.ValueType.Object);
			while (option.obj.Count < option.message.Count)
				option.obj.Add(null);
		}
	}

	public class navMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public Messages messages = new Messages();
		NavMeshAgent agent;
		int waypoint;

		void Start()
		{
			agent = GetComponent<NavMeshAgent>();
		}

		void Update()
		{
			if (!pathContainer || waypoint >= pathContainer.waypoints.Length)
				return;
			Vector3 target = pathContainer.waypoints[waypoint].position;
			agent.SetDestination(target);
			if (Vector3.Distance(target, transform.position) > 0.05f)
				return;
			MessageOptions option = messages.GetMessageOption(waypoint);
			for (int i = 0; i < option.message.Count; i++)
				gameObject.SendMessage(option.message[i], option.obj[i]);
			waypoint++;
		}
	}
}
