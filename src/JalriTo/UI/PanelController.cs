/*
 * Base for controllers that own child UIPanels named with a subclass prefix and show them one at a
 * time. Awake collects the matching panels, then calls the subclass's Awake1. ShowPanel hides all
 * panels and activates the named one, and HidePanel shows none. When isModalPanel returns true,
 * showing raises the shared EnvVariables.ModalLevel and the next hide lowers it, clamped at zero.
 * DestroyPanel leaves null slots that every lookup skips.
 */
using UnityEngine;
using JalriTo.Database;
using JalriTo.Utils;
using System.Collections.Generic;
using JalriTo.UI;

namespace JalriTo.UI {
    public abstract class PanelController: MonoBehaviour {
        /// <summary>
        /// Holds only children whose name starts with getPrefix(); a name argument matches when
        /// prefix plus name equals the full panel name.
        /// </summary>
        private UIPanel[] panels;
        private string m_lastPanel;

        private bool m_isInited = false;

        //panel相关状态与操作
        private void Awake() {
            Util.ActiveObject(this.transform, false);
            // GetComponentsInChildren without includeInactive returns only components on active
            // objects, so only panels active at this point are collected.
            panels = this.GetComponentsInChildren<UIPanel>();
            List<UIPanel> temp = new List<UIPanel>();
            for (int i = 0; i < panels.Length; i++) {
                if (panels[i].name.StartsWith(getPrefix())) {
                    temp.Add(panels[i]);
                }
            }

            panels = temp.ToArray();
            Awake1();
        }

        protected abstract void Awake1();

        protected abstract string getPrefix();

        protected abstract bool isModalPanel();

        protected void DestroyPanel(string panelName) {
            for (int i = 0; i < panels.Length; i++) {
                // Only the first matching panel is destroyed; its slot becomes null so later loops
                // skip it.
                if (panels[i] != null && panels[i].name == getPrefix() + panelName) {
                    GameObject.DestroyObject(panels[i].gameObject);
                    panels[i] = null;
                    break;
                }
            }
        }

        //return index of shown panel.
        public int ShowPanel(string panelName) {
            // Hiding first lowers the modal level for a panel already shown, so switching panels
            // keeps one level per shown modal panel.
            if (panelName != null) {
                HidePanel();
            }
            return _showPanel(panelName, true);
        }

        /// <summary>
        /// Changes the visibility of one panel without hiding the others or touching the modal
        /// level or m_lastPanel.
        /// </summary>
        public void SwitchPanel(string panelName, PanelMode mode) {
            for (int i = 0; i < panels.Length; i++) {
                UIPanel panel = panels[i];
                if (panel == null) {
                    continue;
                }
                if (panelName != null && (panel.name == getPrefix() + panelName)) {
                    if (mode == PanelMode.Visible) {
                        Util.ActiveObject(panel.transform, false);
                    } else {
                        Util.DeactiveObject(panel.transform, false);
                    }
                } 
            }
        }

        protected void playAnimation(string panelName, DialogShowMode mode) {
            // The name must match a panel, or the first use of the null result fails.
            UIPanel panel = GetPanel(panelName);

            switch (mode) {
                case DialogShowMode.BottomTopFade:
                case DialogShowMode.RightLeftFade:
                case DialogShowMode.TopBottomFade:
                case DialogShowMode.LeftRightFade:
                case DialogShowMode.Fade:
                    // Each widget's target is its color at full alpha; it starts transparent and
                    // fades in over 0.25 s, whatever its original alpha.
                    UIWidget[] wList = panel.GetComponentsInChildren<UIWidget>();
                    for (int i = 0; i < wList.Length; i++) {
                        Color c = wList[i].color;
                        c.a = 1;
                        wList[i].color = new Color(c.r, c.g, c.b, 0);
                        TweenColor.Begin(wList[i].gameObject, 0.25f, c).method = UITweener.Method.EaseOut;

                    }
                    break;
            }

            // Directional modes move the panel half a screen off center and then tween it back to
            // its original local position; BottomTopSlide starts at y = -960 on a 1920 px tall
            // screen. Fade alone leaves the position unchanged.
            Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(panel.cachedTransform);

            Vector3 oldPos = panel.cachedTransform.localPosition;

            switch (mode) {
                case DialogShowMode.BottomTopSlide:
                case DialogShowMode.BottomTopFade:
                    panel.cachedTransform.localPosition = new Vector3(bound.center.x, -Screen.height * .5f);
                    break;
                case DialogShowMode.TopBottomSlide:
                case DialogShowMode.TopBottomFade:
                    panel.cachedTransform.localPosition = new Vector3(bound.center.x, Screen.height * .5f);
                    break;
                case DialogShowMode.LeftRightSlide:
                case DialogShowMode.LeftRightFade:
                    panel.cachedTransform.localPosition = new Vector3(-Screen.width * .5f, bound.center.y);
                    break;
                case DialogShowMode.RightLeftSlide:
                case DialogShowMode.RightLeftFade:
                    panel.cachedTransform.localPosition = new Vector3(Screen.width * .5f, bound.center.y);
                    break;
            }

            TweenPosition tween = TweenPosition.Begin(panel.gameObject, 0.25f, oldPos);
            tween.method = UITweener.Method.EaseOut;
        }

        /// <summary>
        /// For a modal subclass, ShowPanel("A") with nothing shown hides without a change, then
        /// raises the level once for the match. ShowPanel("B") next lowers it during the hide,
        /// since m_lastPanel was "A", and raises it again. A name matching no panel raises nothing
        /// but is still stored, so the next hide lowers the level, and the clamp stops it below
        /// zero.
        /// </summary>
        private int _showPanel(string panelName, bool modifyModalLevel) {
            int shownIndex = -1;
            if (modifyModalLevel && isModalPanel() && m_lastPanel != null) {
                EnvVariables.ModalLevel--;
            }
            for (int i = 0; i < panels.Length; i++) {
                UIPanel panel = panels[i];
                if (panel == null) {
                    continue;
                }
                if (panelName != null && (panel.name == getPrefix() + panelName)) {
                    Util.ActiveObject(panel.transform, false);
                    // If several panels match, each is shown and counted, and the last index is
                    // returned.
                    shownIndex = i;
                    if (modifyModalLevel && isModalPanel()) {
                        EnvVariables.ModalLevel++;
                    }
                } else {
                    Util.DeactiveObject(panel.transform, false);
                }
            }

            if (modifyModalLevel && isModalPanel() && EnvVariables.ModalLevel < 0) {
                EnvVariables.ModalLevel = 0;
            }
            m_lastPanel = panelName;
            return shownIndex;
        }

        public UIPanel GetPanel(string panelName) {
            for (int i = 0; i < panels.Length; i++) {
                UIPanel panel = panels[i];
                if (panel == null) {
                    continue;
                }
                if (panelName != null && (panel.name == getPrefix() + panelName)) {
                    return panel;
                }
            }
            return null;
        }

        public Transform GetChild(Transform target, string name) {
            return Util.FindChild(target, name);
        }

        void Update() {
            if (!m_isInited) {
                m_isInited = true;
            }
        }

        public void HidePanel() {
            this.ShowPanel(null);
        }
    }
}
