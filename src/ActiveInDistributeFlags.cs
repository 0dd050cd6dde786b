/*
 * In play mode, shows or hides its GameObject on enable by matching the flags from
 * ResManager.GetDistributeFlags against selectedFlags under the Not, And or Or rule. The first
 * result is cached in hasCheckedActive and activeSelfInFlags, so later enables reuse it even if
 * the saved flags have changed since.
 */
using System.Linq;
using Valvalor.UnityFramework;
using UnityEngine;
[ExecuteInEditMode]
public class ActiveInDistributeFlags : MonoBehaviour
{

	public enum VaildCondition
	{
		Not = 2,
		And = 3,
		Or = 4
	}

	public VaildCondition vaildCondition = VaildCondition.Or;
	public string prefixFilter = "lang_";
	public string[] selectedFlags = new string[] { "lang_zh-Hans" };

	private bool hasCheckedActive = false;
	private bool activeSelfInFlags = false;

	private void OnEnable()
	{
		if(!Application.isPlaying) {
			return;
		}
		var savedFlags = ResManager.GetDistributeFlags();
		// With either list empty, the GameObject keeps whatever active state it already has.
		if(savedFlags.Length == 0 || selectedFlags.Length == 0) {
			return;
        }
		gameObject.SetActive(IsActiveInFlags(savedFlags));
	}

	bool IsActiveInFlags(string[] savedFlags)
	{
		if(hasCheckedActive) {
			return activeSelfInFlags;
        }
		bool isActiveInFlags = false;
		if(vaildCondition == VaildCondition.Not) {
			isActiveInFlags = true;
			// Not looks only at the first selected flag: with selected {a, b} and saved {b}, the
			// object stays active.
			if(savedFlags.Contains(selectedFlags[0])) {
				isActiveInFlags = false;
			}
		} else if(vaildCondition == VaildCondition.And) {
			isActiveInFlags = true;
			foreach(var lang in selectedFlags) {
				if(!savedFlags.Contains(lang)) {
					isActiveInFlags = false;
					break;
				}
			}
		} else if(vaildCondition == VaildCondition.Or) {
			isActiveInFlags = false;
			foreach(var lang in selectedFlags) {
				if(savedFlags.Contains(lang)) {
					isActiveInFlags = true;
					break;
				}
			}
		}
		hasCheckedActive = true;
		activeSelfInFlags = isActiveInFlags;
		return isActiveInFlags;
	}
}
