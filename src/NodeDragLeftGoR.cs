/*
 * Scores a swipe from negative to positive x as (press alpha + 1) / 2, e.g. 0.8 gives 0.9, and any
 * other swipe as 0.
 */
using UnityEngine;

public class NodeDragLeftGoR : NodeDragBase {

	// 左邊收到右邊
	void OnPress (bool isDown) {
		m_isButtonPress = isDown;
		
		if(m_isButtonPress) {
			pressTrueProc();
		}
		else {
			float itmp = m_saveClicktwAlp;
			
			if(m_saveClickPos.x < 0 && m_lastTouchPos.x > 0) {
				itmp++;
			}
			else {
				itmp = 0;
			}
			
			itmp = itmp/2;
			gudgeNodeRenderTextAlp(itmp);
			Destroy(gameObject);
			
			
		}
	}
}
