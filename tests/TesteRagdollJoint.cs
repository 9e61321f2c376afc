/*
 * Checks RagdollJoint on LeftArm: Freeze adds one ConfigurableJoint, locked on all three axes and
 * connected to LeftShoulder's body, with a Slerp position drive whose spring and maximum force
 * equal the argument and whose damper is 1.
 */
using UnityEngine;
using Xunit;

// J8: freezing a bone of the example's scene.
public class TesteRagdollJoint {

	[Fact]
	public void FreezePrendeOOssoEUnfreezeSolta(){
		TesteCenas.Roda("RagdollJoint", 50, 1);
		GameObject braco = TesteCenas.Acha("LeftArm");
		RagdollJoint ragdoll = braco.GetComponent<RagdollJoint>();
		// Monta has already called Freeze(50), so freezing again must still leave a single joint.
		ragdoll.Freeze(50);
		ConfigurableJoint junta = Assert.Single(braco.GetComponents<ConfigurableJoint>());
		Assert.Equal(ConfigurableJointMotion.Locked, junta.xMotion);
		Assert.Equal(ConfigurableJointMotion.Locked, junta.yMotion);
		Assert.Equal(ConfigurableJointMotion.Locked, junta.zMotion);
		Assert.Equal(RotationDriveMode.Slerp, junta.rotationDriveMode);
		Assert.Equal(JointDriveMode.Position, junta.slerpDrive.mode);
		Assert.Equal(50, junta.slerpDrive.positionSpring);
		Assert.Equal(50, junta.slerpDrive.maximumForce);
		Assert.Equal(1, junta.slerpDrive.positionDamper);
		Assert.False(junta.configuredInWorldSpace);
		Assert.Same(TesteCenas.Acha("LeftShoulder").rigidbody, junta.connectedBody);

		ragdoll.Unfreeze();
		Assert.Empty(braco.GetComponents<ConfigurableJoint>());
		ragdoll.Freeze(20);
		// After Unfreeze, a new freeze builds a new joint rather than reusing the old one.
		Assert.NotSame(junta, Assert.Single(braco.GetComponents<ConfigurableJoint>()));
		// A force of 0 leaves no joint, and the joint from Freeze(20) is removed too.
		ragdoll.Freeze(0);
		Assert.Empty(braco.GetComponents<ConfigurableJoint>());
	}
}
