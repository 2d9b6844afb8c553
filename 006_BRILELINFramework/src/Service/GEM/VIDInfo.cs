using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// GEM VID 1개에 대한 정보를 정의합니다.
    /// </summary>
    [Serializable]
    public class VIDInfo
    {
        /// <summary>
        /// 기본 생성자 입니다.
        /// </summary>
        public VIDInfo()
        {
        }

        /// <summary>
        /// VID의 값을 입력하여 최소 값을 생성합시다.
        /// </summary>
        public VIDInfo(string vid)
        {
            // Name starts out equal to the ID until it is set otherwise.
            this.ID = vid;
            this.Name = vid;
        }

        /// <summary>
        /// VID 가변 데이터의 값을 참조합니다.
        /// </summary>
        public string ID { get; set; }
       
        /// <summary>
        /// VID의 대표 이름입니다.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Algorithm 에서 구분을 하기위하여 사용합니다.
        /// </summary>
        public eClassification Class { get; set; }

        /// <summary>
        /// VID에 대해서 임의적으로 유지하고 싶은 메모를 입력 합니다.
        /// </summary>
        public string Description { get; set; }
                
        /// <summary>
        /// 개체가 깊은 복사가 이뤄진 새로운 개체를 반환 합니다.
        /// </summary>
        public VIDInfo DeepCopy()
        {
            return CopyUtil<VIDInfo>.DeepCopy(this);
        }
    }

    /// <summary>
    /// GEM 설정에 대한 정보를 유지합니다.
    /// </summary>
    [Serializable]
    public class GEMSettings
    {
        /*
        # GEM VID는 GEM 구조체에 잡히는 이름 그대로의 정보를 의미 합니다.
        # ECID, RPTID, DATAID, TRID, REPGSZE, TOTSMP 입니다.
        # 해당 항목을 설정할 때 사용하는 DataFormat을 eSECSDataType으로 표시 합니다.
        #----------------------------------------------------------------------------------
        # Format	Code 	Description	Format	Bytes	Range or Semantics
        # List	L	List of sub-item entries	-	0	Not applicable
        # Binary	B	8-bit value	Encoded Char	1	FF16
        # Boolean	BOOLEAN	Boolean value	Encoded Char	1	True/False
        # Char	A	String of 1- or 2-byte codes	Encoded Char	variable	(up to 255 Bytes for HSMS)
        # Unsigned Int 1 U1	8-Bit unsigned int	Encoded Char     1	0  to 28 – 1
        # Unsigned Int 2 U2	16-Bit unsigned int	Encoded Char	2	0  to 216 – 1
        # Unsigned Int 4 U4	32-Bit unsigned int	Encoded Char	4	0  to 232 – 1
        # Unsigned Int 8 U8	64-Bit unsigned int	Encoded Char	8	0  to 264 – 1
        # Signed Int 1 I1	8-Bit signed int	Encoded Char	1	–27 to 27 – 1
        # Signed Int 2 I2	16-Bit signed int	Encoded Char	2	–215 to 215 – 1
        # Signed Int 4 I4	32-Bit signed int	Encoded Char	4	–231 to 231 – 1
        # Signed Int 8 I8	64-Bit signed int	Encoded Char	8	–263 to 263 – 1
        # Real 4 F4	32-Bit float	Encoded Char	4	–(2–2–23) × 2127 to +(2–2–23) × 2127 (Note 8)
        # Real 8 F8	64-Bit float	Encoded Char	8	–(2–2–52) × 21023 to +(2–2–52) × 21023
        */

        /// <summary>
        /// 사용중인 GEM 설정 정보
        /// </summary>
        public string GemSettingParameterID { get; set; }

        /// <summary>
        /// Event Report Data 1단계에 해당 되는 ECID List
        /// </summary>
        public Dictionary< string, ECIDInfo > ECIDList { get; private set; }

        /// <summary>
        /// Event Report Data 2단계에 해당 되는 VID List
        /// </summary>
        public Dictionary< string, VIDInfo > VIDList { get; private set; }      
        
        /// <summary>
        /// Event Report Data 3단계에 해당 되는 CEIDList
        /// </summary>
        public Dictionary< string, CEIDInfo > CEIDList { get; private set; }

        /// <summary>
        /// Event Report Data 4단계에 해당 되는 RPTIDList
        /// </summary>
        public Dictionary< string, RPTIDInfo > RPTIDList { get; private set; }

        /// <summary>
        /// Trace Report Data에 해당 되는 TRIDList
        /// </summary>
        public Dictionary< string, TRIDInfo > TRIDList { get; private set; }

        /// <summary>
        /// Online 상태로 전환 후 Event Report Send 까지의 대기 시간 조정
        /// </summary>
        public int ReportConfigStartUpDelay { get; set; }

        /// <summary>
        /// Time Sync 시작  여부에 대하여 지정
        /// </summary>
        public bool UseTimeSync { get; set; }

        /// <summary>
        /// 상승하는 3F25 메세지를 사용할 지 여부에 대하여 지정
        /// </summary>
        public bool UseTraceData { get; set; }

        /// <summary>
        /// Equipment에서 S1F13 Primary Message Send 기능 제한할 지 여부
        /// </summary>
        public bool DisableS1F13 { get; set; }

        /// <summary>
        /// Equipment에서 S1F1 Primary Message Send 기능 제한할 지 여부.
        /// </summary>
        public bool DisableS1F1 { get; set; }

        /// <summary>
        /// Equipment에서 S2F33 Primary Message Send 기능 제한할 지 여부.(False == Disable로 인식)
        /// </summary>
        public bool DisableS2F33 { get; set; }

        /// <summary>
        /// GEM 구조체 타입에 대한 정의: list는 지원하지 않습니다.
        /// </summary>
        public eSECSDataType ECID_DataType { get; set; }
        /// <summary>
        /// Each of these chooses the SECS item format for its GEM field, mapped by ToFormatCode.
        /// The constructor sets all of them to U4.
        /// </summary>
        public eSECSDataType CEID_DataType { get; set; }
        public eSECSDataType VID_DataType { get; set; }
        public eSECSDataType RPTID_DataType { get; set; }
        public eSECSDataType DATAID_DataType { get; set; }
        public eSECSDataType TRID_DataType { get; set; }
        public eSECSDataType REPGSZ_DataType { get; set; }
        public eSECSDataType TOTSMP_DataType { get; set; }
       
        /// <summary>
        /// GEM TIME 표준 포맷을 지원하기 위하여 지정합니다.
        /// </summary>
        public eDSPERPattern DSPER_Pattern { get; set; }

        /// <summary>
        /// GEM DATE TIME 표준 포맷을 지원하기 위하여 지정합니다.
        /// </summary>
        public eTimeDatePattern TIMEDATE_Pattern { get; set; }
        
        /// <summary>
        /// 생성자 : 객체 생성 시 GEM 구조체에 대한 초기화를 진행합니다.
        /// </summary>
        public GEMSettings()
        {
            // All five lists start empty. Their setters are private, so every later Add and Remove
            // changes them in place.
            this.ECIDList = new Dictionary<string, ECIDInfo>();
            this.VIDList = new Dictionary<string, VIDInfo>();
            this.CEIDList = new Dictionary<string, CEIDInfo>();
            this.RPTIDList = new Dictionary<string, RPTIDInfo>();
            this.TRIDList = new Dictionary<string, TRIDInfo>();

            this.ReportConfigStartUpDelay = 0;
            // Time sync starts off, and the other bool flags keep their default of false.
            this.UseTimeSync = false;

            ECID_DataType = eSECSDataType.U4;
            CEID_DataType = eSECSDataType.U4;
            VID_DataType = eSECSDataType.U4;
            RPTID_DataType = eSECSDataType.U4;
            DATAID_DataType = eSECSDataType.U4;
            TRID_DataType = eSECSDataType.U4;
            REPGSZ_DataType = eSECSDataType.U4;
            TOTSMP_DataType = eSECSDataType.U4;
            DSPER_Pattern = eDSPERPattern.HHmmsscc;
            TIMEDATE_Pattern = eTimeDatePattern.yyyyMMddHHmmsscc;        
        }

        /// <summary>
        /// GEM 설정된 CEID를 모두 반환합니다.
        /// </summary>
        public List<string> GetCEIDList()
        {
            // Returns a new list of the keys, so changing it does not change the registered CEIDs.
            // The order follows the dictionary and is not sorted.
            return this.CEIDList.Keys.ToList();
        }

        /// <summary>
        /// GEM 설정된 TRID를 모두 반환합니다.
        /// </summary>
        public List<string> GetTRIDList()
        {
            return this.TRIDList.Keys.ToList();
        }
        

        /// <summary>
        /// CEID객체를 등록합니다, CEID객체에 포함된 RPTID를 우선 정의한 다음 CEID를 등록 합니다.
        /// 이미 등록된 CEID는 정의할 수 없습니다. 1byte 이상의 String을 지원합니다.
        /// </summary>
        public bool AddCEIDInfo(CEIDInfo info)
        {
            // Registration order matters: every RPTID of the event must already be in RPTIDList,
            // otherwise nothing is added and false is returned. A duplicate CEID also returns
            // false. The info object is stored as given, not copied.
            if (this.CEIDList.ContainsKey(info.ID))
            {
                return false;
            }

            if (info.RPTIDList != null)
            {
                foreach (var item in info.RPTIDList)
                {
                    if (this.RPTIDList.ContainsKey(item) == false)
                    {
                        return false;
                    }   
                }
            }

            this.CEIDList.Add(info.ID, info);

            return true;
        }

        /// <summary>
        /// 등록된 CEID와 RPTID를 연결시킵니다.
        /// </summary>
        public bool LinkCEID(string ceid ,List<string> rptidList)
        {
            // An unknown ceid lands in the catch and returns false. The RPTIDs are not checked
            // against RPTIDList here, so CheckDataConsistency is what catches links to undefined
            // reports.
            try
            {
                CEIDInfo info = this.CEIDList[ceid];
                info.RPTIDList.Clear();
                info.RPTIDList.AddRange(rptidList);
                return true;
            }
            catch
            {           
                return false;
            }
        }

        /// <summary>
        /// 등록된 RPTID에 구성요소(VID)를 입력 합니다.
        /// </summary>
        public bool DefineRPTID(string rptid , List<string> vidList)
        {
            // The same rules as LinkCEID apply: an unknown rptid returns false, and the VIDs are
            // not checked against VIDList.
            try
            {
                RPTIDInfo info = this.RPTIDList[rptid];
                info.VIDList.Clear();
                info.VIDList.AddRange(vidList);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// RPTID 객체를 등록합니다.
        /// </summary>
        public bool AddRPTIDInfo(RPTIDInfo info)
        {
            // Every VID must already be registered. A duplicate ID or any unknown VID returns
            // false without adding anything.
            if(this.RPTIDList.ContainsKey(info.ID))
            {
                return false;
            }

            if (info.VIDList != null)
            {
                foreach (var item in info.VIDList)
                {
                    if (this.VIDList.ContainsKey(item) == false)
                    {
                        return false;
                    }
                }
            }

            this.RPTIDList.Add(info.ID, info);
            return true;
        }

        /// <summary>
        /// VID 객체를 등록 합니다.
        /// </summary>
        public bool AddVIDInfo(VIDInfo info)
        {
            // VIDs depend on nothing else, so they are registered before RPTIDs and TRIDs. A
            // duplicate ID returns false.
            if(this.VIDList.ContainsKey(info.ID))
            {
                return false;
            }
            
            this.VIDList.Add(info.ID, info);
            return true;
        }
       
        /// <summary>
        /// TRID 정보를 추가 합니다.
        /// </summary>
        public bool AddTRIDInfo(TRIDInfo info)
        {          
            // The same rules as AddRPTIDInfo apply: duplicates and unknown VIDs are rejected.
            if (this.TRIDList.ContainsKey(info.ID))
            {
                return false;
            }

            if (info.VIDList != null)
            {
                foreach (var item in info.VIDList)
                {
                    if (this.VIDList.ContainsKey(item) == false)
                    {
                        return false;
                    }
                }
            }

            this.TRIDList.Add(info.ID , info);

            return true;
        }

        /// <summary>
        /// 저장된 CEID 데이터를 삭제 합니다, 그 과정에서 RPTID 연결 된 것을 해제 합니다.
        /// </summary>
        public void RemoveCEIDInfo(string ceid)
        {
            // Only the CEID entry is removed. Its RPTIDs stay registered.
            this.CEIDList.Remove(ceid);
        }

        /// <summary>
        /// 저장된 RPTID 데이터를 삭제 합니다, 그 과정에서 연관 정보를 삭제 합니다.
        /// </summary>
        public void RemoveRPTIDInfo(string rptid)
        {
            // Also unlinks the report from every CEID so that no event keeps pointing at it.
            // List.Remove drops only the first occurrence in each list.
            this.RPTIDList.Remove(rptid);

            foreach (var item in this.CEIDList.Values)
            {
                item.RPTIDList.Remove(rptid);
            }
        }

        /// <summary>
        /// Event에 연결된 RPTID를 해제 합니다.
        /// </summary>
        public void RemoveRPTIDInfoAtCEID(string ceid, string rptid)
        {
            // An unknown CEID is ignored, and the RPTID itself stays registered.
            if(this.CEIDList.ContainsKey(ceid))
            {
                this.CEIDList[ceid].RPTIDList.Remove(rptid);
            }
        }

        /// <summary>
        /// 저장된 VID 데이터를 삭제 합니다, 그 과정에서 연관 정보를 삭제 합니다.
        /// </summary>
        public void RemoveVIDInfo(string vid)
        {
            // Cascades into every RPTID and TRID so none keeps referring to the removed VID, as
            // long as no list holds it twice.
            this.VIDList.Remove(vid);

            foreach (var item in this.RPTIDList.Values)
            {
                item.VIDList.Remove(vid);
            }

            foreach (var item in this.TRIDList.Values)
            {
                item.VIDList.Remove(vid);
            }
        }

        /// <summary>
        /// RPTID에 연결된 VID 데이터를 해제 합니다.
        /// </summary>
        public void RemoveVIDInfoAtRPTID(string rptid, string vid)
        {
            // An unknown rptid is ignored, and the VID itself stays registered.
            if(this.RPTIDList.ContainsKey(rptid))
            {
                this.RPTIDList[rptid].VIDList.Remove(vid);
            }
        }

        /// <summary>
        /// TRID에 연결된 VID 정보를 해제 합니다.
        /// </summary>
        public void RemoveVIDInfoAtTRID(string trid, string vid)
        {
            if (this.TRIDList.ContainsKey(trid))
            {
                this.TRIDList[trid].VIDList.Remove(vid);
            }
        }

        /// <summary>
        /// 저장된 TRID 데이터를 삭제 합니다.
        /// </summary>
        public void RemoveTRIDInfo(string trid)
        {
            // No other list references TRIDs, so removal needs no cascade.
            this.TRIDList.Remove(trid);
        }

        /// <summary>
        /// 설비의 일관성을 검증 합니다. Event에 포함된 RPTID가 정의에 누락 된 것을 보완 확인합니다.
        /// Main Activity 구동에 참고할 것.
        /// </summary>
        public bool CheckDataConsistency()
        {
            // Walks CEID to RPTID to VID, then TRID to VID, and returns false at the first missing
            // reference. Disabled CEIDs are checked too, while ECIDs are not checked.
            foreach (var info in this.CEIDList.Values)
            {
                foreach (var item in info.RPTIDList)
                {
                    if(this.RPTIDList.ContainsKey(item) == false)
                    {
                        return false;
                    }

                    foreach (var vitem in this.RPTIDList[item].VIDList)
                    {
                        if(this.VIDList.ContainsKey(vitem) == false)
                        {
                            return false;
                        }
                    }
                }
            }

            foreach (var info in this.TRIDList.Values)
            {
                foreach (var item in info.VIDList)
                {
                    if (this.VIDList.ContainsKey(item) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// ECID 정보를 설정합니다.
        /// </summary>
        public bool AddECIDInfo(ECIDInfo info)
        {
            if(this.ECIDList == null)
            {
                this.ECIDList = new Dictionary<string, ECIDInfo>();
            }

            // A duplicate ECID returns false. ECIDs are not checked against any other list.
            if (this.ECIDList.ContainsKey(info.ID))
            {
                return false;
            }

            this.ECIDList.Add(info.ID, info);

            return true;
        }

        /// <summary>
        /// ECID 정보를 제거 합니다.
        /// </summary>
        public void RemoveECIDInfo(string ecid)
        {
            this.ECIDList.Remove(ecid);
        }

    }
}
