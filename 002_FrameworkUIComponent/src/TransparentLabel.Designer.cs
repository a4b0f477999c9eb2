using Framework.Library;

namespace Framework.UIComponent {
    public partial class TransparentLabel : System.Windows.Forms.Label {

        #region Private Variable

        private System.ComponentModel.IContainer components = null;

        private int top = 0;

        //Image List
        private int imageCount = 0;
        private int imageGap = 3; // Image 간격
        private int textGap = 6; // 이미지와 텍스트 간격
        private int textStartPos = 8;
        private int firstImageStartPos = 0;
        private int secondImageStartPos = 0;
        private int thirdImageStartPos = 0;
        private bool transparency = false; // Original Background가 그대로 보여지게 하는 옵션
        private bool ellipsisWord = false;

        private AlignmentLevel textAlignmentLevel = AlignmentLevel.Level0;

        private System.Drawing.Size imageSize = new System.Drawing.Size(16, 16);
        private System.Drawing.Size tooltipImageSize = new System.Drawing.Size(2, 22);
        private System.Drawing.Image firstImage = null;
        private System.Drawing.Image secondImage = null;
        private System.Drawing.Image thirdImage = null;
        private System.Drawing.Color enabledTextColor = System.Drawing.Color.Empty; /// Control 이 Enabled 되어 있을때의 글자색(외부에서 지정하지 않으면 Global 값으로 함)
        private System.Drawing.Color labelBackColor = System.Drawing.Color.Empty;
        private System.Drawing.Color tooltipBackColor = System.Drawing.Color.FromArgb(249, 250, 177); // Hard coding
        private System.Drawing.StringFormat stringFormat = null;
        private System.Drawing.RectangleF textRectF = System.Drawing.RectangleF.Empty;

        private Common.ControlStateEnum lblState = Common.ControlStateEnum.NORMAL;

        private System.Windows.Forms.Timer tooltipTimer = null;
        private System.Drawing.Point mousePosition = System.Drawing.Point.Empty;
        private System.Windows.Forms.ToolTip tooltip = null;

        private System.Drawing.Color menuItemHoverBorderColor = System.Drawing.Color.Empty;
        private System.Drawing.Color menuItemHoverBackColor = System.Drawing.Color.Empty;
        #endregion

        #region Destructor

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (stringFormat != null) {
                stringFormat.Dispose();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer 지원 Code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
