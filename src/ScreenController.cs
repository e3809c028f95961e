/*
 * Flip-screen camera. While follow is on, each frame compares the player with the camera's visible
 * bounds, and when the player reaches an edge it moves the camera a whole screen that way.
 * Vertical moves add a 5-unit gap and shift the player by those same 5 units.
 */
using UnityEngine;

public class ScreenController : MonoBehaviour {
	private Camera _camera;
	/// <summary>
	/// Width comes from this fixed 16:9 ratio, not from the real screen aspect.
	/// </summary>
	private const float _cameraSizeRatio = 16f / 9f;
	public CharacterController character;
	private const float _verticalOffset = 5f;

	public bool follow = true;

    void Awake() {
        _camera = Camera.main;
    }

	public void SetCamera(Vector3 pos) {
		_camera.transform.position = pos;
	}

    void Update () {
        if (follow)
        {
            float cameraSize = _camera.orthographicSize;
            float cameraDiametro = cameraSize * 2;
            // At orthographic size 5 the view is 10 units tall and 10 × 16/9 ≈ 17.78 units wide.
            float cameraWidth = cameraDiametro * _cameraSizeRatio;
            Vector3 cameraPos = _camera.transform.position;
            float cameraMinX = cameraPos.x - (cameraWidth * 0.5f);
            float cameraMaxX = cameraPos.x + (cameraWidth * 0.5f);
            float cameraMinY = cameraPos.y - cameraSize;
            float cameraMaxY = cameraPos.y + cameraSize;

            Vector3 playerPos = character.transform.position;

            // Only one edge is handled per frame, checked in the order right, bottom, top, left.
            if (playerPos.x >= cameraMaxX)
            {
                cameraPos.x = cameraPos.x + cameraWidth;
                _camera.transform.position = cameraPos;
            }
            else if (playerPos.y <= cameraMinY)
            {

                cameraPos.y = cameraPos.y - (cameraDiametro + _verticalOffset);
                _camera.transform.position = cameraPos;

                playerPos.y = playerPos.y - _verticalOffset;
                character.transform.position = playerPos;
            }
            else if (playerPos.y >= cameraMaxY)
            {

                // Moves up by the height plus 5, the mirror of the move down, e.g. 10 + 5 = 15 units at size 5.
                cameraPos.y = cameraPos.y + (cameraDiametro + _verticalOffset);
                _camera.transform.position = cameraPos;

                playerPos.y = playerPos.y + _verticalOffset;
                character.transform.position = playerPos;
            }
            else if (playerPos.x <= cameraMinX)
            {
                cameraPos.x = cameraPos.x - cameraWidth;
                _camera.transform.position = cameraPos;
            }

        }
    }
}
