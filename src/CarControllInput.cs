/*
 * Handles one on-screen steering button and publishes the result through static flags that are
 * shared by all buttons. A press on either button of an axis only arms that axis. Each LateUpdate
 * then sets the direction under the pointer and clears its opposite, so a held touch can slide
 * from one button to the other. A release on either button clears the whole axis. Each button
 * shrinks to 0.85 scale while its own direction is set.
 */
using UnityEngine;

public class CarControllInput : MonoBehaviour {
	public enum Direction{Left,Right,Up,Down}
	public Direction direction;
	
	/// <summary>
	/// Armed by a press on either button of that axis and cleared by a release on either.
	/// </summary>
	private static bool pressLR = false;
	private static bool pressUD = false;
	
	/// <summary>
	/// Read as the current steering input. Every write that sets one direction clears its opposite,
	/// so at most one of each pair is true.
	/// </summary>
	public static bool pressUp = false;
	public static bool pressDown = false;
	public static bool pressLeft = false;
	public static bool pressRight = false;
	
	private GameObject mGameObject;
	private Transform mTransform;
	
	const float SmallScale = 0.85f;
	
	/// <summary>
	/// Clears every flag. The flags are static, so they persist beyond any single button instance
	/// unless reset here.
	/// </summary>
	public static void reset(){
		pressUp = false;
		pressDown = false;
		pressLeft = false;
		pressRight = false;
		
		pressLR = false;
		pressUD = false;
	}
	
	void Start () {
		
		UIEventListener listener = UIEventListener.Get(this.gameObject);
		// Assigned with = rather than +=, so it replaces any other onPress handler on this object.
		listener.onPress = OnPressButton;
		mGameObject = this.gameObject;
		
		mTransform = transform;
	}
	
	void SetBig(){
		mTransform.localScale = new Vector3(1,1,1);
	}
	
	void SetSmall(){
		mTransform.localScale = new Vector3(SmallScale,SmallScale,SmallScale);
	}
	
	//修改控制UI显示状态
	void ChangeState(){
		
		// Shrinks the button while its direction flag is set and restores full size otherwise.
		switch(direction){
			case Direction.Up :
					if( pressUp ){
						SetSmall();
					}else{
						SetBig();
					}
					break;
					
			case Direction.Down :
					if( pressDown ){
						SetSmall();
					}else{
						SetBig();
					}
					break;
					
			case Direction.Left :
					if( pressLeft ){
						SetSmall();
					}else{
						SetBig();
					}
					break;
					
			case Direction.Right :
					if( pressRight ){
						SetSmall();
					}else{
						SetBig();
					}
					break;
			}
	}
	
	void LateUpdate(){
		
		switch(direction){
			case Direction.Up :
					// The direction is chosen from the hovered object on every frame while the
					// axis is armed. Either hovered slot counts. If nothing of this button is
					// hovered, the last direction stays set.
					if(pressUD){
						if(UICamera.hoveredObject == mGameObject || UICamera.hoveredObject2 == mGameObject){
							pressUp = true;
							pressDown = false;
						}
					}
					break;
					
			case Direction.Down :
					if(pressUD){
						if(UICamera.hoveredObject == mGameObject || UICamera.hoveredObject2 == mGameObject){
							pressDown = true;
							pressUp = false;
						}
					}
					break;
					
			case Direction.Left :
					if(pressLR){
						if(UICamera.hoveredObject == mGameObject || UICamera.hoveredObject2 == mGameObject){
							pressLeft = true;
							pressRight = false;
						}
					}
					break;
					
			case Direction.Right :
					if(pressLR){
						if(UICamera.hoveredObject == mGameObject || UICamera.hoveredObject2 == mGameObject){
							pressRight = true;
							pressLeft = false;
						}
					}
					break;
			}
		
		
		// Runs after the flags are updated, so the scale matches this frame's state.
		ChangeState();
	}
	
	//UI按键响应
	public void OnPressButton(GameObject gameObject, bool isPressed)
	{	
		// A press records only the axis. Which direction is active is decided in LateUpdate.
		if(isPressed){
			switch(direction){
				case Direction.Up :
				case Direction.Down :
					pressUD = isPressed;
					break;
				case Direction.Left :
				case Direction.Right :
					pressLR = isPressed;
					break;
			}
		}else{
			// Releasing either button clears both directions and the axis flag. This ends steering
			// on the axis even if the held direction was set by the other button of the pair.
			switch(direction){
				case Direction.Up :
				case Direction.Down :
					pressDown = isPressed;
					pressUp = isPressed;
					pressUD = isPressed;
					break;
				case Direction.Left :
				case Direction.Right :
					pressLeft = isPressed;
					pressRight = isPressed;
					pressLR = isPressed;
					break;
			}
		}
	}
}
