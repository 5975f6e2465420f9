/*
 * A modal panel controller for children prefixed "ItemsPanelUI_"; all of them start hidden.
 */
using UnityEngine;
using JalriTo.Utils;
using System.Collections.Generic;
using JalriTo.Database;

namespace JalriTo.UI {
    public class ItemsPanelController : PanelController {
        public delegate void PanelCallback(object identifer, object itemIdentifer);

        private Dictionary<object, PanelCallback> m_panels;

        public Camera panelCamera;
        public UIPanel scrollArea;
        public PanelController scrollController;

        public Transform scrollCamera;
        public Transform scrollContent;

        protected override void Awake1() {
            HidePanel();
        }

        protected override string getPrefix() {
            return "ItemsPanelUI_";
        }

        /// <summary>
        /// Returning true makes the base class raise and lower EnvVariables.ModalLevel as these
        /// panels are shown and hidden.
        /// </summary>
        protected override bool isModalPanel() {
            return true;
        }
    }

}
