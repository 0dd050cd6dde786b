/*
 * Holds serialized lists of Unity Object and ScriptableObject references and has no behaviour of
 * its own.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 内建资源容器Behav
/// </summary>
public class CapsUnityUtilBehavBuiltinResourceContainer : MonoBehaviour
{
	/// <summary>
	/// 相关内建资源
	/// </summary>
	public List<Object> BuiltinResRef = new List<Object>();
	public List<ScriptableObject> ScriptableAssets = new List<ScriptableObject>();
}
