using System;
using System.Collections.Generic;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 사용자 추가 툴 데이터 클래스
    /// </summary>
    [Serializable]
    public class AddInToolData 
    {
        /// <summary>
        /// 툴 목록
        /// </summary>
        private List<AddInTool> tools;

        /// <summary>
        /// 사용자 추가 툴 데이터 클래스 생성
        /// </summary>
        public AddInToolData()
        {
            // The list has no setter; callers add and remove tools on this same instance.
            this.tools = new List<AddInTool>();
        }

        /// <summary>
        /// 툴 목록 속성 값을 반환
        /// </summary>
        public List<AddInTool> AddInTools
        {
            get { return this.tools; }
        }
    }
}
