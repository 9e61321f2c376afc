/*
 * Holds a body in place by adding a ConfigurableJoint with locked linear motion and a
 * position-mode slerp drive whose spring and maximum force equal the given force. A zero or
 * negative force destroys that joint instead. Freeze and SetFreezeForce call each other, and
 * Freeze returns early once the joint exists, which ends the cycle.
 */
using UnityEngine;

public class RagdollJoint : MonoBehaviour {
    private ConfigurableJoint _joint;
 
    public void Freeze(float argForce)
    {
        if (argForce <= 0)
        {
            Unfreeze();
            return;
        }
        if (_joint != null)
        {
            return;
        }
        Joint originalJoint = GetComponent<Joint>();
        if(_joint == null)
        {
            _joint = this.gameObject.AddComponent<ConfigurableJoint>();
        }
        _joint.rotationDriveMode = RotationDriveMode.Slerp;
        ConfigurableJointMotion motion = ConfigurableJointMotion.Locked;
        _joint.xMotion =
        _joint.yMotion =
        _joint.zMotion = motion;
        SetFreezeForce(argForce);

        _joint.configuredInWorldSpace = false;
        // The added joint links to the same body as the object's existing Joint, so a Joint
        // component must already be present.
        _joint.connectedBody = originalJoint.connectedBody;
    }
 
    public void Unfreeze()
    {
        if (_joint != null) 
            Destroy(_joint);
    }
 
    public void SetFreezeForce(float argForce)
    {
        Freeze(argForce);
        if (_joint == null) return;
        JointDrive jDrive;
 
        jDrive = _joint.slerpDrive;
 
        jDrive.mode = JointDriveMode.Position;
        jDrive.maximumForce = argForce;
        jDrive.positionSpring = argForce;
        jDrive.positionDamper = 1f;
        _joint.slerpDrive = jDrive;
    }
}
