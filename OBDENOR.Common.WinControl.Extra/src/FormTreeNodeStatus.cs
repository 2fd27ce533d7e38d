/*
 * Carries a selection type and a status message together. Both are set in the constructor and only
 * read afterwards, because the class exposes getters alone.
 */
namespace OBDENOR.Common.WinControl.Extra
{
    public class FormTreeNodeStatus
    {
        public FormTreeNodeStatus(FormTreeNodeSelectType selectType, string statusMessage)
        {
            this.selectType = selectType;
            this.statusMessage = statusMessage;
        }

        FormTreeNodeSelectType selectType;

        public FormTreeNodeSelectType SelectType
        {
            get { return selectType; }
        }

        string statusMessage;

        public string StatusMessage
        {
            get { return statusMessage; }
        }

    }
}
