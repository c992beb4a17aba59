/*
 * Holds XML-serializable tutorial settings under the name in OptionsFileName: the screens already
 * seen, an AskForTutorialResult value and the list of tutorial scenarios.
 */
using Base.ViewDataProvider.Results.Enums;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EvidenceCenter.Base.UI.Options;

namespace Base.Ui.WPF.Model.Tutorial
{
    [Serializable]
    public class TutorialOptions : BaseOptions
    {
        /// <summary>
        /// XmlSerializer skips constants whether or not this attribute is present.
        /// </summary>
        [XmlIgnore]
        public const string OptionsFileName = "TutorialOptions";

        /// <summary>
        /// The list starts empty, so a fresh instance yields no null. The setter stores whatever it
        /// is given, including null, and replaces the list rather than copying it.
        /// </summary>
        private List<string> _seenScreens = new List<string>();
        public List<string> SeenScreens
        {
            get
            {
                return _seenScreens;
            }

            set
            {
                _seenScreens = value;
            }
        }

        private AskForTutorialResult _askForTutorialResult;
        public AskForTutorialResult AskForTutorialResult
        {
            get
            {
                return _askForTutorialResult;
            }
            set
            {
                _askForTutorialResult = value;
            }
        }


        /// <summary>
        /// Like SeenScreens, this list starts empty and is replaced, not copied, by the setter.
        /// </summary>
        private List<TutorialScenario> _scenarios = new List<TutorialScenario>();
        public List<TutorialScenario> Scenarios
        {
            get
            {
                return _scenarios;
            }
            set
            {
                _scenarios = value;
            }
        }


    }
}
