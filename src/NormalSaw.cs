/*
 * Placement of a single saw: the saw's transform and box collider, its trigger child's transform
 * and box collider, and the transform of its wing child.
 */
public class NormalSaw
{
	public Matrix3x3 parentTransform;
	public Matrix3x3 parentBoxCollider;
	public Matrix3x3 triggerTransform;
	public Matrix3x3 triggerBoxCollider;
	public Matrix3x3 wing;

	public NormalSaw(Matrix3x3 parentTransform, Matrix3x3 parentBoxCollider, Matrix3x3 triggerTransform, Matrix3x3 triggerBoxCollider, Matrix3x3 wing)
	{
		this.parentTransform = parentTransform;
		this.parentBoxCollider = parentBoxCollider;
		this.triggerTransform = triggerTransform;
		this.triggerBoxCollider = triggerBoxCollider;
		this.wing = wing;
	}
}
