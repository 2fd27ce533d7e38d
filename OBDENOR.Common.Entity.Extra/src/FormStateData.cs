using System;
using System.Collections.Generic;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// Form 상태 데이터 클래스
    /// </summary>
    [Serializable]
    public class FormStateData
    {
        /// <summary>
        /// 상위 폼 상태
        /// </summary>
        private FormState formState;
        
        /// <summary>
        /// 자식 폼 상태 목록
        /// </summary>
        private List<FormState> childStates;

        /// <summary>
        /// 활성화 폼 이름
        /// </summary>
        private string activeForm;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public FormStateData()
        {
            // All three fields start non-null so that a freshly built or deserialized-default
            // instance can be used without null checks.
            this.formState = new FormState();
            this.childStates = new List<FormState>();
            this.activeForm = string.Empty;
        }

        /// <summary>
        /// 상위 폼 상태 속성 값을 설정하거나 반환
        /// </summary>
        public FormState ParentFormState
        {
            get { return this.formState; }
            // This setter accepts null, unlike ActiveFormName, so ParentFormState can become null
            // after construction.
            set { this.formState = value; }
        }

        /// <summary>
        /// 자식 폼 상태 목록 속성 값을 반환
        /// </summary>
        public List<FormState> ChildFormStates
        {
            // The list has no setter; callers add and remove child states on this same instance,
            // and the reference never changes after construction.
            get { return this.childStates; }
        }

        /// <summary>
        /// 활성화된 폼 이름 속성 값을 설정하거나 반환
        /// </summary>
        public string ActiveFormName
        {
            get { return this.activeForm; }
            set
            {
                // A null name is kept as an empty string, so comparisons against form names never
                // see null.
                if (null != value) this.activeForm = value;
                else this.activeForm = string.Empty;
            }
        }
    }
}
