/*
 * Popup that shows the player's VIP status (level, tomorrow's points, days, point progress) and
 * compares the buffs of two neighbouring VIP levels side by side. Show stores the left level, then
 * Load binds child widgets and button handlers once, and Reload repaints everything from
 * VipManager. Prev and Next step the left level within the same bounds that Reload uses to show or
 * hide the arrow buttons. Each side is a nested BuffNode that keeps its own pool of cloned buff
 * labels.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class ViewVipPanel : PopupPanel
{
	UILabel		_levelLabel;
	UILabel		_tomorrowLabel;
	UILabel		_daysLabel;
	UILabel		_pointsLabel;
	UISlider	_PointSlider;

	BuffNode	_left;
	BuffNode	_right;

	UIButton	_lBtn;
	UIButton	_rBtn;
	UIButton	_getBtn;
	public int LeftLevel { get; set; }

	public override void OnOpen()
	{
		Show(VipManager.Manager.GetVipLevel());
	}

	/// <summary>
	/// Load must come before Reload, because Reload uses widget fields that are assigned only in
	/// Load.
	/// </summary>
	public void Show(int leftLevel)
	{
		LeftLevel = leftLevel;
		Load();
		Reload();
	}

	bool _loaded = false;
	/// <summary>
	/// Runs its body once per panel instance, so reopening the panel does not add the click
	/// handlers a second time.
	/// </summary>
	public void Load()
	{
		if (_loaded)
			return;
		_loaded = true;

		_levelLabel = TsTools.FindChildren<UILabel>(transform, "Level_v");
		_tomorrowLabel = TsTools.FindChildren<UILabel>(transform, "Tomorrow_v");
		_daysLabel = TsTools.FindChildren<UILabel>(transform, "Days_v");
		_pointsLabel = TsTools.FindChildren<UILabel>(transform, "Points_v");
		_PointSlider = TsTools.FindChildren<UISlider>(transform, "PointBar_v");

		_left = new BuffNode(TsTools.FindChildren(transform, "TitleL_v"), TsTools.FindChildren(transform, "BuffL_v"));
		_right = new BuffNode(TsTools.FindChildren(transform, "TitleR_v"), TsTools.FindChildren(transform, "BuffR_v"));

		_lBtn = TsTools.FindChildren<UIButton>(transform, "LastBtn");
		_rBtn = TsTools.FindChildren<UIButton>(transform, "NextBtn");
		_getBtn = TsTools.FindChildren<UIButton>(transform, "GetBtn_v");

		EventDelegate.Add(_lBtn.onClick, Prev);
		EventDelegate.Add(_rBtn.onClick, Next);
		EventDelegate.Add(_getBtn.onClick, Get);
	}

	public void Reload()
	{
		UIHelper.UpdateLabel(_levelLabel, VipManager.Manager.GetVipLevel());
		UIHelper.UpdateLabel(_tomorrowLabel, string.Format(LanguageString.String("vipui_005"), VipManager.Manager.GetTomorrowPoints()));
		UIHelper.UpdateLabel(_daysLabel, string.Format(LanguageString.String("vipui_004"), VipManager.Manager.GetDays()));

		float currentPoints = VipManager.Manager.GetCurrentPoints();
		float nextPoints = VipManager.Manager.GetNextLevelPoints();
		UIHelper.UpdateLabel(_pointsLabel, string.Format("{0} / {1}", currentPoints, nextPoints));
		// The bar fill is the ratio of the two point values as floats, for example 300 / 1000
		// gives 0.3. If nextPoints is 0, float division gives infinity or NaN instead of throwing.
		UIHelper.UpdateSlider(_PointSlider, currentPoints / nextPoints);

		int maxLevel = VipManager.Manager.GetMaxVipLevel();

		_left.Init(LeftLevel);
		// The right level wraps to 0 past the top. With maxLevel 10 and LeftLevel 10, (10 + 1) %
		// 11 is 0, and BuffNode.Init(0) hides the right side.
		_right.Init((LeftLevel + 1) % (maxLevel + 1));

		// These bounds match Prev and Next. With maxLevel 10 the arrows keep LeftLevel between 1
		// and 9, so the right side shows at most level 10.
		_lBtn.gameObject.SetActive(LeftLevel > 1);
		_rBtn.gameObject.SetActive(LeftLevel < maxLevel - 1);
	}

	void Next()
	{
		if (LeftLevel < VipManager.Manager.GetMaxVipLevel() - 1)
		{
			LeftLevel++;
			Reload();
		}
	}

	void Prev()
	{
		if (LeftLevel > 1)
		{
			LeftLevel--;
			Reload();
		}
	}

	void Get()
	{
		// Only opens a confirmation popup built from localized strings. Nothing else happens here.
		ViewSureOption.ShowSureOption(null, LanguageString.String("vipui_002"), LanguageString.String("vipui_010"), LanguageString.String("XJGL_ui_006"), null, false);
	}

	public static void ShowView()
	{
		UINodeManager.Instance.ShowUINodes<ViewVipPanel>(UIMANAGE_MUTEX.Vip, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f);
	}


	/// <summary>
	/// One side of the comparison: a title block under _root and a scrolling table of buff lines
	/// under _tableRoot.
	/// </summary>
	class BuffNode
	{
		UILabel	_level;
		UITable	_table;
		UILabel	_temp;
		UILabel _desc;
		UISprite _bg;
		UIScrollView _scroll;

		Transform	_root;
		Transform	_tableRoot;

		/// <summary>
		/// Pool of cloned labels. It only grows, so later calls with fewer buffs reuse these labels
		/// and blank the extra ones.
		/// </summary>
		List<UILabel> bufferLabels = new List<UILabel>();

		public BuffNode(Transform root, Transform tableRoot)
		{
			this._root = root;
			this._tableRoot = tableRoot;

			_level = TsTools.FindChildren<UILabel>(root, "vip_v");

			_scroll = TsTools.FindChildren<UIScrollView>(_tableRoot.parent, "Scroll_v");
			_table = TsTools.FindChildren<UITable>(_tableRoot, "Table_v");

			_bg = TsTools.FindChildCom<UISprite>(root,"Bg_v");
			_desc = TsTools.FindChildren<UILabel>(root,"Text");
			_desc.LanguageKey = string.Empty;

			_temp = TsTools.FindChildren<UILabel>(_tableRoot, "desc_v");
			// The template label stays hidden and is used only as the source for clones.
			_temp.gameObject.SetActive(false);
		}

		public void Init(int level)
		{
			// Level 0 means there is no level to show on this side, and both roots are hidden.
			if (level == 0)
			{
				_root.gameObject.SetActive(false);
				_tableRoot.gameObject.SetActive(false);
				return;
			}

			_root.gameObject.SetActive(true);
			_tableRoot.gameObject.SetActive(true);

			int currentLevel = VipManager.Manager.GetVipLevel();
			UIHelper.UpdateLabel(_level, string.Format("{0} {1}", LanguageString.Format("vipui_010"), level));
			// The level being viewed gets vipui_006 when it is the current level, no text when it
			// is below the current level, and vipui_007 when it is above.
			UIHelper.UpdateLabel(_desc, LanguageString.Format(currentLevel == level ? "vipui_006" : (currentLevel > level ? string.Empty : "vipui_007")));
			UIHelper.UpdateSprite(_bg, currentLevel >= level ? "5th_bg_6" : "5th_bg_7");

			var list = VipManager.Manager.GetBuffTexts(level);

			// Adds clones until there are as many labels as buff texts. The clones are reset to
			// the template's local origin and then laid out by _table.
			while (list.Count > bufferLabels.Count)
			{
				var clone = Object.Instantiate(_temp.gameObject);
				clone.transform.parent = _temp.transform.parent;
				clone.transform.localPosition = Vector3.zero;
				clone.transform.localRotation = Quaternion.identity;
				clone.transform.localScale = Vector3.one;
				clone.SetActive(true);
				this.bufferLabels.Add(clone.GetComponent<UILabel>());
			}

			for (int i = 0; i < bufferLabels.Count; i++)
			{
				if (i < list.Count)
				{
					var text = list[i];
					// For levels already reached, bracketed segments are removed. For example
					// "Speed +10%[locked]" becomes "Speed +10%".
					if (currentLevel >= level)
					{
						//已经达到该VIP等级
						string pattern = "\\[[^\\[]*\\]";
						text = Regex.Replace(text, pattern, string.Empty); 
					}
					UIHelper.UpdateLabel(bufferLabels[i], text);

				}
				else
				{
					// If the pool has 5 labels and the list has 3 texts, labels 3 and 4 are set to
					// empty text.
					UIHelper.UpdateLabel(bufferLabels[i], string.Empty);
				}

			}

			// Rebuilds the table layout and scroll position after the texts change.
			_table.Reposition();
			_scroll.ResetPosition();
		}
	}


    
}
