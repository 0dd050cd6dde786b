/*
 * On Start, writes every type from all loaded assemblies, plus their public nested types, to
 * ReflectedTypes.txt under persistentDataPath. It then writes each public member of those types to
 * ReflectedMembers.txt. One StringBuilder is filled, written and cleared for each file in turn.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System;
using System.Text;
using UnityEngine;

public class ReflectAnalyze : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		StringBuilder sb = new StringBuilder();
		// Walks every loaded assembly; when some types of one fail to load, the others are still
		// listed.
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		HashSet<Type> allTypes = new HashSet<Type>();
		foreach(var asm in assemblies) {
			Type[] types;
			try {
				types = asm.GetTypes();
			} catch(ReflectionTypeLoadException e) {
				types = Array.FindAll(e.Types, t => t != null);
			}
			// The HashSet drops duplicates, since GetTypes already returns nested types and they
			// are added again below.
			allTypes.UnionWith(types);
			foreach(var type in types) {
				var type_nestedTypes = type.GetNestedTypes();
				allTypes.UnionWith(type_nestedTypes);
			}
		}
		// The folder is created first so WriteAllText does not fail on a missing directory;
		// existing files are overwritten.
		Directory.CreateDirectory(Application.persistentDataPath);
		foreach(var type in allTypes) {
			sb.AppendLine(type.ToString());
		}
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "ReflectedTypes.txt"), sb.ToString());
		sb.Remove(0, sb.Length);
		foreach(var type in allTypes) {
			var members = type.GetMembers();
			foreach(var member in members) {
				bool isStatic = false;
				// A property counts as static if its public getter is, or else its public setter;
				// with neither accessor public, it is listed as instance.
				if(member is PropertyInfo) {
					sb.Append("prop ");
					var member_p = member as PropertyInfo;
					var member_p_getter = member_p.GetGetMethod();
					if(member_p_getter != null) {
						isStatic = member_p_getter.IsStatic;
					} else {
						var member_p_setter = member_p.GetSetMethod();
						if(member_p_setter != null) {
							isStatic = member_p_setter.IsStatic;
						}
					}
				} else if(member is FieldInfo) {
					sb.Append("field ");
					isStatic = (member as FieldInfo).IsStatic;
				} else if(member is MethodInfo) {
					sb.Append("func ");
					isStatic = (member as MethodInfo).IsStatic;
				} else if(member is ConstructorInfo) {
					// Constructors are always tagged static here, even instance constructors.
					sb.Append("ctor ");
					isStatic = true;
				} else if(member is EventInfo) {
					sb.Append("event ");
					var member_e = member as EventInfo;
					var member_e_adder = member_e.GetAddMethod();
					if(member_e_adder != null) {
						isStatic = member_e_adder.IsStatic;
					} else {
						var member_e_remover = member_e.GetRemoveMethod();
						if(member_e_remover != null) {
							isStatic = member_e_remover.IsStatic;
						}
					}
				} else if(member is Type) {
					// Nested types returned by GetMembers are tagged static as well.
					sb.Append("type ");
                    isStatic = true;
				}
				if(isStatic) {
					sb.Append("static ");
                } else {
					sb.Append("instance ");
                }
				// Each line reads kind, static or instance, the type being walked, then the
				// member, e.g. "field static Foo Int32 Count"; inherited public members are listed
				// under the derived type too.
				sb.Append(type);
				sb.Append(" ");
				sb.AppendLine(member.ToString());
			}
		}
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "ReflectedMembers.txt"), sb.ToString());
		sb.Remove(0, sb.Length);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
