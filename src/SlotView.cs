/*
 * Swaps the renderer's sprite to _sprites[1] while moving and back to _sprites[0] afterwards, so
 * at least two sprites are needed.
 */
using UnityEngine;

public class SlotView : MonoBehaviour {
    [SerializeField] private Sprite[]          _sprites;
    [SerializeField] private SpriteRenderer _render;
    
	public void StartMove () {
        _render.sprite = _sprites[1];
	}

	public void EndMove () {
        _render.sprite = _sprites[0];
	}
}
