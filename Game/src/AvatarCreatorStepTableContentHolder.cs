/*
 * Component listing the SwitchAvatarStepButtons of one avatar-creator step, assigned in the
 * inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarCreatorStepTableContentHolder : MonoBehaviour {
    public List<SwitchAvatarStepButtons> switchButtons;
}
