/*
 * A floating touch joystick for one half of the screen. A touch that begins on that half centres
 * the background texture there, clamped near the edges, and its finger is tracked. While that
 * finger moves, the knob follows it within the zone radius and position becomes the unit direction
 * from the centre. When the finger ends or disappears, both textures are hidden and position is
 * reset to zero.
 */
using UnityEngine;

public class iJoystick : MonoBehaviour {

	public Vector2 position;
	/// <summary>
	/// Chooses which half of the screen, split at Screen.width/2, starts this joystick.
	/// </summary>
	public bool isLeft;//левый? или правый? если левый - то сработает только с левой части экрана
	public GUITexture guiJoystickBackgroundTexture;
	public GUITexture guiJoystickTexture;

	private bool _isJoystickActive;
	private int _fingerID;
	private Vector2 _joystickPosition;
	private Vector2 _joystickZonePosition;
	/// <summary>
	/// Pixel defaults, replaced in Start when the screen reports a dpi above zero.
	/// </summary>
	private float _joystickZoneDiam = 60;
	private float _joystickDiam = 60;
	private float _deltaBorder = 10;
	
	void Start()
	{
		//все отключаем
		DisableJoystick();
		
		if(Screen.dpi > 0)
		{
			//переводим сантиметры в пиксели
			_joystickZoneDiam = 1.5f*Screen.dpi*0.394f;
			// 1.5 cm and 0.7 cm at 0.394 inch per cm; at 320 dpi the zone is about 189 px and the
			// knob about 88 px.
			_joystickDiam = 0.7f*Screen.dpi*0.394f;	
		}
	}
	
	void Update () {
		if (!_isJoystickActive)
		{
			// _fingerID is 0 until a finger is captured and keeps the last captured id afterwards;
			// disabling while inactive only hides the textures again.
			if (_fingerID == 0)
			{
				DisableJoystick();	
			}
			
			foreach (Touch touch in Input.touches)
			{
				// Every touch that begins on this side re-centres the joystick, so if several
				// begin in one frame the last one wins.
				if(touch.phase == TouchPhase.Began && IsFingerInTouchZone(touch.position))
				{
					EnableJoystick();
					
					_fingerID = touch.fingerId;
					
					_joystickZonePosition = touch.position;
					
					// With zone 60 and border 10, a touch at x 12 moves to x 40, so the whole zone
					// stays on screen with a 10 px margin.
					if(_joystickZonePosition.x < _joystickZoneDiam / 2+_deltaBorder)
						{
							_joystickZonePosition.x = _joystickZoneDiam / 2+_deltaBorder;
						}
					
					if (_joystickZonePosition.y < _joystickZoneDiam / 2 + _deltaBorder)
					{
						_joystickZonePosition.y = _joystickZoneDiam / 2 + _deltaBorder;
					}
					else if (_joystickZonePosition.y > Screen.height - (_joystickZoneDiam / 2 + _deltaBorder))
					{
						_joystickZonePosition.y = Screen.height - (_joystickZoneDiam / 2 + _deltaBorder);
					}
					
					// pixelInset is in screen pixels, so a zone-sized rect centred on the touch
					// places the background there.
					Rect temp = new Rect(0, 0, _joystickZoneDiam, _joystickZoneDiam);
					temp.center = _joystickZonePosition;
					
					guiJoystickBackgroundTexture.pixelInset = temp;
				}
			}
		} 
		else 
		{
			// The touch with _fingerID is looked up in Input.touches. When that finger is gone,
			// the joystick is disabled.
			Touch[] touches = Input.touches;
			int index = System.Array.FindIndex(touches, touch => touch.fingerId == _fingerID);
			// A missing index means the finger left between frames; both that case and Ended
			// release the joystick.
			if (index < 0 || touches[index].phase == TouchPhase.Ended)
			{
				DisableJoystick();	
			}
			else if (touches[index].phase == TouchPhase.Moved)
			{
				// MoveTowards keeps the knob at most half the zone diameter from the centre: with
				// zone 60, a drag 50 px to the right puts it 30 px right.
				_joystickPosition = Vector2.MoveTowards(_joystickZonePosition, touches[index].position, _joystickZoneDiam/2);
				
				Rect temp = new Rect(0, 0, _joystickDiam, _joystickDiam);
				temp.center = _joystickPosition;
					
				// Stationary touches skip this branch, so the knob and position keep their last
				// values.
				guiJoystickTexture.pixelInset = temp;
				
				// Dividing by the distance gives position a length of 1, whatever the drag
				// distance. At the zone centre itself position is zero.
				float distance = Vector2.Distance(_joystickPosition, _joystickZonePosition);
				// For a knob 30 px right of the centre, distance is 30 and position becomes (1,
				// 0).
				position.x = distance > 0 ? (_joystickPosition.x - _joystickZonePosition.x)/distance : 0;
				position.y = distance > 0 ? (_joystickPosition.y - _joystickZonePosition.y)/distance : 0;
			}
		}
	}
	
	void DisableJoystick()
	{
		// Zero-size insets as well as disabled textures; position is zeroed so a released stick
		// reports no direction.
		Rect temp = new Rect(0f, 0f, 0f, 0f);
		
		guiJoystickBackgroundTexture.pixelInset = temp;
		guiJoystickTexture.pixelInset = temp;
		
		guiJoystickBackgroundTexture.enabled = false;
		guiJoystickTexture.enabled = false;
		
		_isJoystickActive = false;
		
		position.x = 0;
		position.y = 0;
	}
	
	void EnableJoystick()
	{
		guiJoystickBackgroundTexture.enabled = true;
		guiJoystickTexture.enabled = true;
		
		_isJoystickActive = true;
	}
	
	bool IsFingerInTouchZone(Vector2 position)
	{
		// A touch exactly on the midline matches neither side.
		if((position.x < Screen.width/2 && isLeft) || (position.x > Screen.width/2 && !isLeft))
		{
			return true;	
		}
		
		return false;
	}
}
