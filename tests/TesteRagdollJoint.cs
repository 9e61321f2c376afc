using UnityEngine;
using Xunit;

public class TesteRagdollJoint {

	[Fact]
	public void FreezePrendeOOssoEUnfreezeSolta(){
		GameObject ombro = new GameObject("LeftShoulder");
		GameObject braco = new GameObject("LeftArm");
		braco.AddComponent<Joint>().connectedBody = ombro.AddComponent<Rigidbody>();
		RagdollJoint ragdoll = braco.AddComponent<RagdollJoint>();

		ragdoll.Freeze(50);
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
		Assert.Same(ombro.rigidbody, junta.connectedBody);

		ragdoll.Unfreeze();
		Assert.Empty(braco.GetComponents<ConfigurableJoint>());
		ragdoll.Freeze(20);
		Assert.NotSame(junta, braco.GetComponent<ConfigurableJoint>());
		ragdoll.Freeze(0);
		Assert.Empty(braco.GetComponents<ConfigurableJoint>());
	}
}
