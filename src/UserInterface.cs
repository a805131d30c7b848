using UnityEngine;
using System;

/// <summary>
/// Switches the screens; keeps the screen's base panel and the panel opened over it.
/// </summary>
public class UserInterface : CustomUnitySingleton<UserInterface> {
	/// <summary>
	/// In ScreenName order.
	/// </summary>
	public GameObject[] screens;
	public GameObject storePanel;
	public GameObject levelSelect;

	GameObject basePanel;
	GameObject openPanel;

	public void changeScreen(ScreenName screen, GameObject panel, Action onChanged){
		Utils.SetActive(screens, false);
		screens[(int)screen].SetActive(true);
		if(panel != null)
			goToPanel(panel);
		onChanged?.Invoke();
	}

	public void setBasePanel(GameObject panel){
		basePanel = panel;
		panel.SetActive(true);
	}

	/// <summary>
	/// Hides the old base panel and shows the new one; null leaves none.
	/// </summary>
	public void setNewBasePanel(GameObject panel, Action onChanged){
		if(basePanel != null)
			basePanel.SetActive(false);
		basePanel = null;
		if(panel != null)
			setBasePanel(panel);
		onChanged?.Invoke();
	}

	/// <summary>
	/// Opens a panel over the base panel.
	/// </summary>
	public void goToPanel(GameObject panel){
		openPanel = panel;
		panel.SetActive(true);
	}

	/// <summary>
	/// Closes the panel that goToPanel left open.
	/// </summary>
	public void setPanelEnabled(){
		if(openPanel != null)
			openPanel.SetActive(false);
		openPanel = null;
	}

	/// <summary>
	/// True for the open panel while it is shown, else for the base panel.
	/// </summary>
	public bool isPanelActive(GameObject panel){
		return panel == (openPanel != null && openPanel.activeSelf ? openPanel : basePanel);
	}
}
