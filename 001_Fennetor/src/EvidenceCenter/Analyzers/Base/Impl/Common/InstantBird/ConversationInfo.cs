/*
 * Holds the descriptive fields of one conversation (date, name, title, account, protocol and a
 * chat flag) as strings and a bool, behind get/set properties that store and return values
 * unchanged, with no validation or parsing.
 */
using System;

namespace EvidenceCenter.Analyzers.Base.Impl.Common.InstantBird
{
    /// <summary>
    /// Serializable marks the type for runtime serializers, which copy the private backing fields
    /// rather than going through the properties.
    /// </summary>
    [Serializable]
    public class ConversationInfo
    {
        private string dateValue;
        private string nameValue;
        private string titleValue;
        private string accountValue;
        private string protocolValue;
        private bool isChatValue;

        public string date {
            get
            {
                return this.dateValue;
            }
            set
            {
                this.dateValue = value;
            }
        }

        public string name {
    get
    {
      return this.nameValue;
    }
    set
    {
      this.nameValue = value;
    }
  }

        public string title {
    get
    {
      return this.titleValue;
    }
    set
    {
      this.titleValue = value;
    }
  }

        public string account {
    get
    {
      return this.accountValue;
    }
    set
    {
      this.accountValue = value;
    }
  }

        public string protocol {
    get
    {
      return this.protocolValue;
    }
    set
    {
      this.protocolValue = value;
    }
  }

        public bool isChat {
    get
    {
      return this.isChatValue;
    }
    set
    {
      this.isChatValue = value;
    }
  }
    }
}
