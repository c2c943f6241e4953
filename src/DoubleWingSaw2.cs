/*
 * Placement of a double-wing saw: the saw's transform and box collider, its trigger child's
 * transform and box collider, and the transforms of its right and left wings.
 */
public class DoubleWingSaw2
{
	public Matrix3x3 parentTransform;
	public Matrix3x3 parentBoxCollider;
	public Matrix3x3 triggerTransform;
	public Matrix3x3 triggerBoxCollider;
	public Matrix3x3 rightWing;
	public Matrix3x3 leftWing;

	public DoubleWingSaw2(Matrix3x3 parentTransform, Matrix3x3 parentBoxCollider, Matrix3x3 triggerTransform, Matrix3x3 triggerBoxCollider, Matrix3x3 rightWing, Matrix3x3 leftWing)
	{
		this.parentTransform = parentTransform;
		this.parentBoxCollider = parentBoxCollider;
		this.triggerTransform = triggerTransform;
		this.triggerBoxCollider = triggerBoxCollider;
		this.rightWing = rightWing;
		this.leftWing = leftWing;
	}
}
