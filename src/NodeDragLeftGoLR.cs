using UnityEngine;

/// <summary>
/// Scores (press alpha + 2) / 3 when the press is at positive x, the drag reaches negative x and
/// the release is back at positive x, e.g. 0.7 gives 0.9; any other swipe scores 0.
/// </summary>
public class NodeDragLeftGoLR : NodeDragBase {
	protected float m_saveDragTiming;
	
	// 左邊 收到左邊為 True >> 滑動過去右邊為 drag >> 結束位置到右邊 為 false
	void OnPress (bool isDown) {
		m_isButtonPress = isDown;
		
		if(m_isButtonPress) {
			pressTrueProc();
		}
		else {
			
			float itmp = m_saveClicktwAlp;
			
			if( m_saveClickPos.x > 0 && 
				m_saveDragTiming >= 1 &&
				m_lastTouchPos.x > 0) {
				itmp += 2;
			}
			else {
				itmp = 0;
			}
			
			itmp = itmp/3;
			gudgeNodeRenderTextAlp(itmp);
			Destroy(gameObject);

		}
	}
	
	// 滑動
	protected override void OnDrag(Vector2 delta){
		base.OnDrag(delta);
		
		if(m_lastTouchPos.x < 0) {
			m_saveDragTiming = 1;
		}
	}
}
