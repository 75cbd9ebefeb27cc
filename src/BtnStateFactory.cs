/*
 * Drives a toolbar's enabled look from named button states. The constructor fills two parallel
 * lists of icon paths, callers register buttons and their Image elements, then build named states
 * with the Create...State methods, and StepState applies one by name. A state is a list of button
 * indices to enable; every other button is disabled and gets the matching dis_ icon. Lists are
 * matched only by index, so the order of AddControls and AddBtnImage calls decides which icon a
 * button gets. Dispose drops every list, so no other method may be called after it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ActiveReports
{
    /// <summary>
    /// Enables or disables toolbar buttons by position, in ToolBarCmd order; button i, image i and
    /// icon path i must be added in the same order, so the three lists stay index-aligned.
    /// </summary>
    class BtnStateFactory
    {
        /// <summary>
        /// Named states in the order they were added; StepState takes the first one whose Name
        /// matches, so a later state with the same name is never applied.
        /// </summary>
        private List<CmdState> m_ListCmdStates = new List<CmdState>();

        /// <summary>
        /// StepState walks m_ListBtns and reads m_ImageList at the same index, so the image list
        /// must be at least as long as the button list.
        /// </summary>
        private List<Button> m_ListBtns = new List<Button>();
        private List<Image> m_ImageList = new List<Image>();

        /// <summary>
        /// Each list holds twelve paths, and entry i of each belongs to button i, so StepState
        /// supports at most twelve buttons.
        /// </summary>
        private List<string> m_AbleImageList = new List<string>();
        private List<string> m_DisableImageList = new List<string>();

        /// <summary>
        /// Both icon lists are filled here, before any button is registered, so their order is
        /// fixed and buttons must be added to match it.
        /// </summary>
        public BtnStateFactory()
        {
            InitAbleImageList();
            InitDisableImageList();
        }

        private void InitAbleImageList()
        {
            m_AbleImageList.Add("Resources/print.png");
            m_AbleImageList.Add("Resources/ExportExcel.png");
            m_AbleImageList.Add("Resources/stastics.png");
            m_AbleImageList.Add("Resources/preview.png");
            m_AbleImageList.Add("Resources/new.png");
            m_AbleImageList.Add("Resources/design.png");
            m_AbleImageList.Add("Resources/DetailReport.png");
            m_AbleImageList.Add("Resources/TreeReport.png");
            m_AbleImageList.Add("Resources/Alert.png");
            m_AbleImageList.Add("Resources/cloudindex.png");
            m_AbleImageList.Add("Resources/indexlib.png");
            m_AbleImageList.Add("Resources/consection.png");
        }

        private void InitDisableImageList()
        {
            m_DisableImageList.Add("Resources/dis_print.png");
            m_DisableImageList.Add("Resources/dis_ExportExcel.png");
            m_DisableImageList.Add("Resources/dis_stastics.png");
            m_DisableImageList.Add("Resources/dis_preview.png");
            m_DisableImageList.Add("Resources/dis_new.png");
            m_DisableImageList.Add("Resources/dis_design.png");
            m_DisableImageList.Add("Resources/dis_DetailReport.png");
            m_DisableImageList.Add("Resources/dis_TreeReport.png");
            m_DisableImageList.Add("Resources/dis_Alert.png");
            m_DisableImageList.Add("Resources/dis_cloudindex.png");
            m_DisableImageList.Add("Resources/dis_indexlib.png");
            m_DisableImageList.Add("Resources/dis_consection.png");
        }

        public void AddControls(UIElement obj)
        {
            // The as-cast stores any element that is not a Button as null, and that null still
            // takes up an index slot.
            m_ListBtns.Add(obj as Button);
        }

        public void AddBtnImage(Image ImageObj)
        {
            m_ImageList.Add(ImageObj);
        }

        public void AddStates(CmdState state)
        {
            m_ListCmdStates.Add(state);
        }

        /// <summary>
        /// Clears and nulls all five lists; any later call to an Add method, a Create...State
        /// method or StepState throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            m_ListCmdStates.Clear();
            m_ListCmdStates = null;
            m_ListBtns.Clear();
            m_ListBtns = null;
            m_ImageList.Clear();
            m_ImageList = null;
            m_AbleImageList.Clear();
            m_AbleImageList = null;
            m_DisableImageList.Clear();
            m_DisableImageList = null;
        }

        /// <summary>
        /// New, Design and Alert are left out, so those buttons show their disabled icons in this
        /// state.
        /// </summary>
        public void CreateInitState(string strName)
        {
            // Each Create...State method builds a fresh index list from ToolBarCmd values cast to
            // int, so those values must equal the buttons' positions in m_ListBtns.
            CmdState cmdState = new CmdState();
            List<int> newStateValue = new List<int>();
            newStateValue.Add((int)ToolBarCmd.PrintCmd);
            newStateValue.Add((int)ToolBarCmd.ExportCmd);
            newStateValue.Add((int)ToolBarCmd.StasticsCmd);
            newStateValue.Add((int)ToolBarCmd.PreviewCmd);
            newStateValue.Add((int)ToolBarCmd.DetailCmd);
            newStateValue.Add((int)ToolBarCmd.TreeCmd);
            newStateValue.Add((int)ToolBarCmd.IndexTempCmd);
            newStateValue.Add((int)ToolBarCmd.IndexLibCmd);
            newStateValue.Add((int)ToolBarCmd.ConsectionCmd);
            cmdState.StateValue = newStateValue;
            cmdState.Name = strName;
            // Appends without checking the name, so reusing a name leaves the earlier state as the
            // one StepState finds.
            AddStates(cmdState);
        }

        /// <summary>
        /// Same as the init state but also enables Alert.
        /// </summary>
        public void CreateEcoIndexInitState(string strName)
        {
            CmdState cmdState = new CmdState();
            List<int> newStateValue = new List<int>();
            newStateValue.Add((int)ToolBarCmd.PrintCmd);
            newStateValue.Add((int)ToolBarCmd.ExportCmd);
            newStateValue.Add((int)ToolBarCmd.StasticsCmd);
            newStateValue.Add((int)ToolBarCmd.PreviewCmd);
            newStateValue.Add((int)ToolBarCmd.DetailCmd);
            newStateValue.Add((int)ToolBarCmd.TreeCmd);
            newStateValue.Add((int)ToolBarCmd.AlertCmd);
            newStateValue.Add((int)ToolBarCmd.IndexTempCmd);
            newStateValue.Add((int)ToolBarCmd.IndexLibCmd);
            newStateValue.Add((int)ToolBarCmd.ConsectionCmd);
            cmdState.StateValue = newStateValue;
            cmdState.Name = strName;
            AddStates(cmdState);
        }

        /// <summary>
        /// Enables New and Design as well; only Alert stays disabled.
        /// </summary>
        public void CreateSelfInitState(string strName)
        {
            CmdState cmdState = new CmdState();
            List<int> newStateValue = new List<int>();
            newStateValue.Add((int)ToolBarCmd.PrintCmd);
            newStateValue.Add((int)ToolBarCmd.ExportCmd);
            newStateValue.Add((int)ToolBarCmd.StasticsCmd);
            newStateValue.Add((int)ToolBarCmd.PreviewCmd);
            newStateValue.Add((int)ToolBarCmd.NewCmd);
            newStateValue.Add((int)ToolBarCmd.DesignCmd);
            newStateValue.Add((int)ToolBarCmd.DetailCmd);
            newStateValue.Add((int)ToolBarCmd.TreeCmd);
            newStateValue.Add((int)ToolBarCmd.IndexTempCmd);
            newStateValue.Add((int)ToolBarCmd.IndexLibCmd);
            newStateValue.Add((int)ToolBarCmd.ConsectionCmd);

            cmdState.StateValue = newStateValue;
            cmdState.Name = strName;
            AddStates(cmdState);
        }

        /// <summary>
        /// Enables New but not Design or Alert.
        /// </summary>
        public void CreateNewInitState(string strName)
        {
            CmdState cmdState = new CmdState();
            List<int> newStateValue = new List<int>();
            newStateValue.Add((int)ToolBarCmd.PrintCmd);
            newStateValue.Add((int)ToolBarCmd.ExportCmd);
            newStateValue.Add((int)ToolBarCmd.StasticsCmd);
            newStateValue.Add((int)ToolBarCmd.PreviewCmd);
            newStateValue.Add((int)ToolBarCmd.NewCmd);
            newStateValue.Add((int)ToolBarCmd.DetailCmd);
            newStateValue.Add((int)ToolBarCmd.TreeCmd);
            newStateValue.Add((int)ToolBarCmd.IndexTempCmd);
            newStateValue.Add((int)ToolBarCmd.IndexLibCmd);
            newStateValue.Add((int)ToolBarCmd.ConsectionCmd);
            cmdState.StateValue = newStateValue;
            cmdState.Name = strName;
            AddStates(cmdState);
        }

        /// <summary>
        /// Applies the named state to every registered button. Each index in StateValue enables its
        /// button and shows the enabled icon, each other index disables it and shows the dis_ icon,
        /// and indices at or above the button count are ignored. Example: with five buttons and
        /// StateValue {0, 3, 7}, buttons 0 and 3 are enabled with print.png and preview.png,
        /// buttons 1, 2 and 4 are disabled with their dis_ icons, and 7 has no effect.
        /// </summary>
        public void StepState(string cmdName)
        {
            try
            {
                // Find returns null for an unknown name, which the catch reports as a CmdState error.
                CmdState cmdState = m_ListCmdStates.Find(delegate(CmdState obj)
                {
                    if (cmdName == obj.Name)
                        return true;
                    return false;
                });
                if (null == cmdState)
                    throw new System.ArgumentNullException(nameof(cmdName), cmdName);

                for (int i = 0; i < m_ListBtns.Count; ++i)
                {
                    if (cmdState.StateValue.Contains(i))
                    {
                        // A new BitmapImage is created from the relative path on every call;
                        // nothing is cached between steps.
                        m_ImageList.ElementAt(i).Source = new BitmapImage(new System.Uri(m_AbleImageList.ElementAt(i), System.UriKind.Relative));
                        m_ListBtns.ElementAt(i).IsEnabled = true;
                    }
                    else
                    {
                        m_ImageList.ElementAt(i).Source = new BitmapImage(new System.Uri(m_DisableImageList.ElementAt(i), System.UriKind.Relative));
                        m_ListBtns.ElementAt(i).IsEnabled = false;
                    }
                }
            }
            catch (System.ArgumentNullException ee)
            {
                // Only the missing-state case is caught here; exceptions from the index lookups
                // above reach the caller.
                MessageBox.Show("CmdState error! " + ee.Message);
            }
        }
    }
}
