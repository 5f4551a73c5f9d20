/*
 * Receives pointer down, up and exit events from Unity's UI event system for this object; every
 * handler body is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonMana : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {

		public void OnPointerDown(PointerEventData eventData) {
		}

		public void OnPointerUp(PointerEventData eventData) {
		}

		public void OnPointerExit(PointerEventData eventData) {
		}

}
