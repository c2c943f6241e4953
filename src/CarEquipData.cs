/*
 * One car type's placement of every fixed prop, filled by CarEquipDataContainer. Each Matrix3x3 is
 * a transform (position, euler angles, scale); the saws also carry their box colliders (center,
 * size). The constants are the names of the saw children that CarEquipDataContainer looks up.
 */
public class CarEquipData
{
	public const string SawTrigger = "SawTrigger";
	public const string SawWing = "SawWing";
	public const string DoubleWingSaw2DoubleWingTrigger = "DoubleWingTrigger";
	public const string DoubleWingSaw2RightWing = "RightWing";
	public const string DoubleWingSaw2LeftWing = "LeftWing";

	public NormalSaw bigSaw;
	public NormalSaw smallSaw;
	public DoubleWingSaw2 doubleWingSaw;
	public DoubleWingSaw2 doubleWingSaw2;

	public Matrix3x3 bounceForward;
	public Matrix3x3 bounceForward2;
	public Matrix3x3 bounceUp;
	public Matrix3x3 fall;
	public Matrix3x3 shovelBumper;
	public Matrix3x3 spike;
	public Matrix3x3 thickBumper;
	public Matrix3x3 bumper2;
	public Matrix3x3 thickNail;
}
