// Stand-in for Prime31's base manager: initialize makes a GameObject named after the manager's type
// and adds that type to it, so that a message the device sends to that name reaches the manager.
using System;
using UnityEngine;

namespace Prime31
{
	public class AbstractManager : MonoBehaviour
	{
		protected static void initialize(Type type)
		{
			new GameObject(type.Name).AddComponent(type);
		}
	}
}
