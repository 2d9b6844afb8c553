using System;
using System.Collections.Generic;

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// GEM RPTID 1개에 대한 정보 입니다.
    /// </summary>
    [Serializable]
    public class RPTIDInfo
    {
        /// <summary>
        /// 기본 생성자 입니다.
        /// </summary>
        public RPTIDInfo()
        {
            this.VIDList = new List<string>();
        }

        /// <summary>
        /// RPTID 값과 가변 데이터 VID의 조합으로 RPTID를 생성 합니다.
        /// </summary>
        public RPTIDInfo(string rptid, params string[] vids)
        {
            this.ID = rptid;

            this.VIDList = new List<string>();
            // The vids are copied into a new list, so later changes to the caller's array do not
            // affect it. Passing no vids gives an empty list.
            this.VIDList.AddRange(vids);
        }

        /// <summary>
        /// RPTID 값을 참조 합니다.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// RPTID에 대해서 임의적으로 유지하고 싶은 메모를 입력 합니다.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// RPTID 범위에 포함된 VID의 목록을 참조 합니다.
        /// </summary>
        public List<string> VIDList { get; private set; }  
      
        /// <summary>
        /// 개체의 깊은 복사를 수행 합니다.
        /// </summary>
        public RPTIDInfo DeepCopy()
        {
            return CopyUtil<RPTIDInfo>.DeepCopy(this);
        }
    }
}
