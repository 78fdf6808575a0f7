/*
 * Auto-rotating lobby banner carousel that reuses a small ring of cell views. Initalize pulls the
 * show list from LobbyBannerMgr, pads it when there are only one or two banners, sets the indices
 * and cell positions, and rebuilds one toggle per banner. OnUpdate advances after each banner's
 * mChangeTime, slides the cells and keeps the toggle in step. It also re-runs Initalize when a
 * refresh is due and the rotation is back at the first banner. Drags and toggles set the
 * direction, then call IndexReset and CellPosReset, which share the data and cell indices with
 * OnUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using gs;


public class UI_LobbyBanner : UIBase, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public Image m_Bg;

	public ToggleGroup m_ToggleGroup;
	public Toggle m_Toggle;

	public UIText m_TimeTxt;

	private float m_ShowTime = 0.0f; //다음으로 넘어갈 때 타임

	private int m_ListCnt; //리스트 카운트
	private int m_curToggle;

	public List<LobbyBannerCellView> m_CellView = new List<LobbyBannerCellView>(); //셀의 본체

	private List<Toggle> m_ToggleBtn = new List<Toggle>(); //토클 버튼들
	private List<LobbyBannerSet> m_LobbyBannerList = new List<LobbyBannerSet>(); //리스트 관리

	private bool m_enable = true;
	/// <summary>
	/// Set when a refresh is due; consumed only once the rotation returns to index 0.
	/// </summary>
	private bool m_TimeReset = false;

	/// <summary>
	/// Fraction of the remaining distance covered per second, capped at 1 per frame: at 60 fps, a
	/// rate of 10 covers about a sixth of the distance each frame.
	/// </summary>
	public float decelerationRate = 10f; //드래그 중에 오른쪽 왼쪽 선택지 속도 조정

	private int m_deviceTimeMinute = 0; //현재시간의 분
	/// <summary>
	/// Last minute that triggered a refresh, so a single multiple-of-five minute triggers only
	/// once.
	/// </summary>
	private int m_deviceTimeMinuteCheck = 1; //비교값

	private int m_CurIndex;
	private int m_NextIndex;
	private int m_PrevIndex;

	private int m_CurCellViewIndex;
	private int m_NextCellViewIndex;
	private int m_PrevCellViewIndex;

	public override void OnEnter()
	{
		base.OnEnter();

		Initalize();
	}

	bool m_lerp = false;
	bool m_dragging = false;
	bool m_isNext = true; //다음으로 넘어가는지 전으로 넘어가는지 체크
	/// <summary>
	/// Stays zero: the lerp ends once the current cell is within 0.5 units of the origin (squared
	/// distance below 0.25).
	/// </summary>
	Vector3 m_lerpTo = Vector3.zero;
    	
	public override void OnUpdate()
	{
		base.OnUpdate();

		if (m_enable == false || m_dragging == true)
			return;

		// Syncs the toggle when the index has changed; setting isOn fires OnToggleBnt with i equal
		// to m_CurIndex, which that method ignores.
		if (m_curToggle != m_CurIndex)
		{
			if (m_ToggleBtn.Count > 0 && m_ToggleBtn.Count >= m_CurIndex)
			{
				m_curToggle = m_CurIndex;
				m_ToggleBtn[m_curToggle].isOn = true;
				m_ShowTime = 0f;

				//매5분 마다 데이터 리셋
				System.DateTime dateTime = Singleton<TimeManager>.Instance.GetCurrentTime();
				System.TimeSpan currentTime = new System.TimeSpan(dateTime.Hour, dateTime.Minute, dateTime.Second);
                
				m_deviceTimeMinute = currentTime.Minutes;

				// A refresh is due when the current banner's end time of day has passed, or when
				// the minute is a new multiple of 5. At 10:15 with a check value of 10 it
				// triggers, and it stays quiet for the rest of that minute.
				if (m_LobbyBannerList[m_curToggle].mE_Time < currentTime || ((m_deviceTimeMinute % 5) == 0 && m_deviceTimeMinuteCheck != m_deviceTimeMinute))
				{
					m_deviceTimeMinuteCheck = m_deviceTimeMinute;
					m_TimeReset = true;
				}

				// Initalize restarts the rotation at index 0, so waiting until the rotation is
				// there keeps the banner order unbroken.
				if (m_curToggle == 0 && m_TimeReset)
				{
					m_TimeReset = false;
					Initalize();
				}
			}
		}

		m_ShowTime += Time.deltaTime;

		//다음 배너로 넘어갈 때 작동
		if (m_ShowTime >= m_LobbyBannerList[m_curToggle].mChangeTime) //배너 교체 시간
		{
			m_isNext = true; //다음으로

			m_ShowTime = 0;

			IndexReset();
			CellPosReset();

			m_lerp = true;
		}

		//가운데 셀이 0,0으로 올 때 까지 이동
		if (m_lerp)
		{
			var decelerate = Mathf.Min(decelerationRate * Time.deltaTime, 1f);
			m_CellView[m_CurCellViewIndex].transform.localPosition = Vector3.Lerp(m_CellView[m_CurCellViewIndex].transform.localPosition, m_CellView[m_CurCellViewIndex].m_EndPos, decelerate);

			// Moving forward, the outgoing previous cell slides to -width; moving backward, the
			// outgoing next cell slides to +width.
			if (m_isNext)
			{
				m_CellView[m_PrevCellViewIndex].transform.localPosition = Vector3.Lerp(m_CellView[m_PrevCellViewIndex].transform.localPosition, m_CellView[m_PrevCellViewIndex].m_EndPos, decelerate);
			}
			else
			{
				m_CellView[m_NextCellViewIndex].transform.localPosition = Vector3.Lerp(m_CellView[m_NextCellViewIndex].transform.localPosition, m_CellView[m_NextCellViewIndex].m_EndPos, decelerate);
			}

			// Stop lerping when the cell is close enough
			if (Vector3.SqrMagnitude(m_CellView[m_CurCellViewIndex].transform.localPosition - m_lerpTo) < 0.25f)
			{
				m_CellView[m_CurCellViewIndex].transform.localPosition = m_lerpTo;

				m_lerp = false;
			}
		}

		//ui 텍스트 표시
		m_TimeTxt.text = string.Format("{0:00}:{1:00}", System.DateTime.Now.Hour, System.DateTime.Now.Minute);
	}

	/// <summary>
	/// Forward: the current cell starts at +width and heads to 0, the previous cell leaves 0 for
	/// -width, and the next cell waits at +width; backward mirrors this. With isInit the cells are
	/// simply placed at 0, +width and -width. Each call then reloads the data of all three cells.
	/// </summary>
	private void CellPosReset(bool isInit = false)
	{
		float width = m_CellView[m_CurCellViewIndex].m_rect.sizeDelta.x;

		//이동할 때 포지션 관리
		if (!isInit)
		{
			if (m_isNext)
			{
				m_CellView[m_CurCellViewIndex].transform.localPosition = new Vector3(width, 0f, 0f);
				m_CellView[m_CurCellViewIndex].m_EndPos = Vector3.zero;

				m_CellView[m_NextCellViewIndex].transform.localPosition = new Vector3(width, 0f, 0f);

				m_CellView[m_PrevCellViewIndex].transform.localPosition = Vector3.zero;
				m_CellView[m_PrevCellViewIndex].m_EndPos = new Vector3(-width, 0f, 0f);
			}
			else
			{
				m_CellView[m_CurCellViewIndex].transform.localPosition = new Vector3(-width, 0f, 0f);
				m_CellView[m_CurCellViewIndex].m_EndPos = Vector3.zero;

				m_CellView[m_NextCellViewIndex].transform.localPosition = Vector3.zero;
				m_CellView[m_NextCellViewIndex].m_EndPos = new Vector3(width, 0f, 0f);

				m_CellView[m_PrevCellViewIndex].transform.localPosition = new Vector3(-width, 0f, 0f);
			}
		}
		else
		//초기화 했을 때 포지션 관리
		{
			//찐을 가운데
			m_CellView[m_CurCellViewIndex].transform.localPosition = Vector3.zero;

			//넥스트를 오른쪽
			m_CellView[m_NextCellViewIndex].transform.localPosition = new Vector3(width, 0f, 0f);
			//프리브를 왼쪽
			m_CellView[m_PrevCellViewIndex].transform.localPosition = new Vector3(-width, 0f, 0f);
		}

		//셀에 데이터 넣기
		m_CellView[m_CurCellViewIndex].SetData(m_LobbyBannerList[m_CurIndex]);
		m_CellView[m_NextCellViewIndex].SetData(m_LobbyBannerList[m_NextIndex]);
		m_CellView[m_PrevCellViewIndex].SetData(m_LobbyBannerList[m_PrevIndex]);
	}

	//인덱스 재설정
	private void IndexReset()
	{
		// Steps both index sets forward by one and wraps them. With 3 banners starting from -1: 0
		// gives next 1, prev 2; then 1 gives 2 and 0; then 2 takes the second branch, giving next
		// 0, prev 1; then 3 wraps to 0. The cell indices follow the same pattern over m_CellView.
		m_CurIndex++;
		m_NextIndex = m_CurIndex + 1;
		m_PrevIndex = m_CurIndex - 1;

		m_CurCellViewIndex++;
		m_NextCellViewIndex = m_CurCellViewIndex + 1;
		m_PrevCellViewIndex = m_CurCellViewIndex - 1;


		if (m_CurIndex >= m_ListCnt || m_CurIndex == 0)
		{
			m_CurIndex = 0;
			m_NextIndex = m_CurIndex + 1;
			m_PrevIndex = m_ListCnt - 1;
		}
		else if (m_CurIndex < 0 || m_CurIndex == m_ListCnt - 1)
		{
			m_CurIndex = m_ListCnt - 1;
			m_NextIndex = 0;
			m_PrevIndex = m_CurIndex - 1;

			if (m_PrevIndex < 0) m_PrevIndex = 0;
		}

		//셀



		//m_CurCellViewIndex
		if (m_CurCellViewIndex >= m_CellView.Count || m_CurCellViewIndex == 0)
		{
			m_CurCellViewIndex = 0;
			m_NextCellViewIndex = m_CurCellViewIndex + 1;
			m_PrevCellViewIndex = m_CellView.Count - 1;
		}
		else if (m_CurCellViewIndex < 0 || m_CurCellViewIndex == m_CellView.Count - 1)
		{
			m_CurCellViewIndex = m_CellView.Count - 1;
			m_NextCellViewIndex = 0;
			m_PrevCellViewIndex = 1;

		}
	}

	public override void OnExit()
	{
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		m_enable = true;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		m_enable = false;
	}

	//초기화 하기
	protected void Initalize()
	{
		// Without banners or cell views this calls Pop(true) and returns before touching any
		// index.
		List<LobbyBannerSet> packageList = Singleton<LobbyBannerMgr>.Instance.GetLobbyBannerShowList();

		//리스트 확인
		if (packageList.Count <= 0 || m_CellView.Count <= 0)
		{
			Pop(true);
			return;
		}

		//리스트 카운트 확인
		if (packageList.Count > Singleton<LobbyBannerMgr>.Instance.mMaxPage)
		{
			m_ListCnt = Singleton<LobbyBannerMgr>.Instance.mMaxPage;
		}
		else
		{
			m_ListCnt = packageList.Count;
		}

		//데이터 전달 초기화
		m_LobbyBannerList.Clear();//데이터 리스트 초기화
		// One or two banners are repeated to fill the data list (two alternate, with one extra
		// entry), so each index used below has data, while m_ListCnt and the toggles still count
		// the real banners.
		if (m_ListCnt == 1)
		{
			for (int i = 0; i < m_CellView.Count; i++)
			{
				m_LobbyBannerList.Add(packageList[0]);
			}
		}
		else if (m_ListCnt == 2)
		{
			for (int i = 0; i < (m_CellView.Count + 1); i++)
			{
				m_LobbyBannerList.Add(packageList[i % 2]);
			}
		}
		else
		{
			for (int i = 0; i < m_ListCnt; i++)
			{
				m_LobbyBannerList.Add(packageList[i]);
			}
		}

		//인덱스 초기화
		m_CurIndex = -1;
		m_CurCellViewIndex = -1;
		IndexReset();

		CellPosReset(true);

		//ui 초기화
		CreateToggle();

		//시간 초기화
		m_ShowTime = 0;

		//밝기 조정
		if (Singleton<LobbyBannerMgr>.Instance.mTimeActive)
		{
			var sprite = UIManager.GetSprite("LobbyBanner/Main_display_TimeBg");
			if (sprite == null)
				sprite = UIManager.GetSprite("LobbyBanner/Main_display_bg");

			m_Bg.sprite = sprite;
			m_TimeTxt.gameObject.SetActive(true);
		}
		else
		{
			m_Bg.sprite = UIManager.GetSprite("LobbyBanner/Main_display_bg");
			m_TimeTxt.gameObject.SetActive(false);
		}
		

		for (int i = 0; i < m_CellView.Count; i++)
		{
			m_CellView[i].SetData(m_LobbyBannerList[i]);
		}
	}

	//토클 만들기
	public void CreateToggle()
	{
		// Removes old toggles from the end, so RemoveAt never shifts an entry that has not yet
		// been visited.
		for (int i = m_ToggleBtn.Count - 1; i >= 0; i--)
		{
			Destroy(m_ToggleBtn[i].gameObject);
			m_ToggleBtn.RemoveAt(i);
		}

		for (int i = 0; i < m_ListCnt; i++)
		{
			Toggle newBtn;
			newBtn = Instantiate<Toggle>(m_Toggle, Vector3.zero, Quaternion.identity, m_ToggleGroup.transform);
			newBtn.group = m_ToggleGroup;
			newBtn.transform.localScale = new Vector3(1f, 1f, 1f);
			newBtn.GetComponent<RectTransform>().localPosition = Vector3.zero;
			newBtn.name = "Toggle" + i;

            // A per-iteration copy: a for loop shares i across iterations, so capturing i would
            // give every listener the final value.
            int no = i;
			newBtn.onValueChanged.AddListener((value) => OnToggleBnt(value, no));

			if (i == 0) //기본 메인 토글 켜기
				newBtn.isOn = true;

			if (m_ToggleBtn.Count < m_ListCnt)
				m_ToggleBtn.Add(newBtn);
		}
	}

	//토클 누르기
	public void OnToggleBnt(bool val, int i)
	{
		if (val && i != m_CurIndex)
		{
			m_ShowTime = 0f;

			if (i > m_curToggle)
			{
				m_isNext = true;
			}
			else
			{
				m_isNext = false;
			}

			// IndexReset adds one, so setting i - 1 lands on i; picking 0 sets -1 and takes the
			// reset branch to 0.
			m_CurIndex = i - 1;
			IndexReset();
			CellPosReset();

			m_lerp = true;
		}
	}

    
	#region ScrollRect functions
	//
	// Summary:
	//     Called by a BaseInputModule before a drag.
	//
	// Parameters:
	//   eventData:
	//     Current event data.
	public void OnBeginDrag(PointerEventData eventData)
	{
		// While dragging, OnUpdate returns early, pausing the change timer and any slide.
		m_dragging = true;
	}

	//
	// Summary:
	//     Called by a BaseInputModule during a drag.
	//
	// Parameters:
	//   eventData:
	//     Current event data.
	public void OnDrag(PointerEventData eventData)
	{
	}

	//
	// Summary:
	//     Called by a BaseInputModule when a drag is ended.
	//
	// Parameters:
	//   eventData:
	//     Current event data.
	public void OnEndDrag(PointerEventData eventData)
	{
		m_dragging = false;

		// A drag to the right (release x above press x) goes backward: subtracting 2 makes
		// IndexReset's +1 step back by one. For example, 2 becomes 1, and 0 becomes -1, which
		// wraps to the last banner.
		if (eventData.pressPosition.x - eventData.position.x < 0)
		{
			m_isNext = false;
			m_CurIndex -= 2;
		}
		else
		{
			m_isNext = true;
		}

		IndexReset();
		CellPosReset();

		m_lerp = true;
	}
	#endregion
}
