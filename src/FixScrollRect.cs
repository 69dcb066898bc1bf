/*
 * Passes begin-drag, drag, end-drag and scroll events that reach this object on to MainScroll, so
 * dragging over this element moves that scroll view.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FixScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler {
	public ScrollRect MainScroll;
	

	public void OnBeginDrag(PointerEventData eventData){
		MainScroll.OnBeginDrag(eventData);
		
	}
	
	public void OnDrag(PointerEventData eventData){
		MainScroll.OnDrag(eventData);
		
	}
	
	public void OnEndDrag(PointerEventData eventData){
		MainScroll.OnEndDrag(eventData);
		
	}
	
	public void OnScroll(PointerEventData data){
		MainScroll.OnScroll(data);
		
	}
}
