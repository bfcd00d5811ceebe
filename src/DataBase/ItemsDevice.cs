using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// A device counts as vacant when DeviceName.Null() is true, and NormalCompare sorts vacant
    /// devices after occupied ones.
    /// </summary>
    [Serializable]
    public class ItemsDevice : BaseItems
    {
        /// <summary>
        /// 기기 고유 ID
        /// </summary>
        public int ID { get; set; } = CDF.GetUniqueDeviceID();

        /// <summary>
        /// 기기명
        /// 변경시 동일 마스터 내 기기명 중복방지 매쏘드(SetDeviceName) 호출
        /// </summary>
        private string _DeviceName = "";
        public string DeviceName
        {
            get { return _DeviceName; }
            // An assignment can be dropped without notice (see SetDeviceName), so read DeviceName
            // back to learn whether it took.
            set { SetDeviceName(value); }
        }

        /// <summary>
        /// 포트정보
        /// 배정된 모든 포트의 포트정보 준재 유무에 주의
        /// </summary>
        [IgnoreDiff]
        public SortableBindingList<ItemsPortInfo> Ports { get; set; } = new SortableBindingList<ItemsPortInfo>();

        /// <summary>
        /// 배정된 모든 포트 중 실제로 이름이 할당된 포트로만 List 반환
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public List<ItemsPortInfo> NotNullPorts
        {
            // Each read builds a new list in NormalSort order, so adding or removing items in it
            // does not change Ports.
            get { return Ports.NormalSort().Where(c => c.PortName.NotNull()).ToList(); }
        }

        /// <summary>
        /// 기기 유형
        /// Device, Rack, Hall 등
        /// </summary>
        /// <remarks>값은 CommonClass.EnumHelper의 Master_Obj를 참조할 것</remarks>
        public string ObjType { get; set; } = "";

        /// <summary>
        /// 장비 비어있음 유무
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override bool IsVacant { get { return DeviceName.Null(); } }

        /// <summary>
        /// 장비에 대한 네트워크 또는 시리얼 접속 방식
        /// </summary>
        /// <remarks>값은 IPTransGetConfig: LoginType 참조할 것</remarks>
        public string LoginType { get; set; } = "";

        /// <summary>
        /// 장비 Hostname
        /// Config파일을 이용해 장비 모델 자동 식별시 사용
        /// </summary>
        /// <remarks>값은 IPTransGetConfig: Hostname 참조할 것</remarks>
        public string HostConf { get; set; } = "";

        /// <summary>
        /// 장비 PortSpeed/Count
        /// 존재포트 추출시 사용
        /// </summary>
        /// <remarks>값은 IPTransGetConfig: PortSpeed/Count 참조할 것</remarks>
        public string PortConf { get; set; } = "";

        /// <summary>
        /// Config파일 유효성 검사
        /// FP.GetFilePath에서 텍스트 형식의 Config파일에 이미 접속 명령어가 포함되어 있는지 확인시 사용
        /// </summary>
        /// <remarks>값은 IPTransGetConfig: IP/Subnetmask 참조할 것</remarks>
        public string IPConf { get; set; } = "";

        /// <summary>
        /// Config파일 유효성 검증 결과 확인
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsValidConf { get { return HostConf.NotNull() || PortConf.NotNull() || IPConf.NotNull(); } }

        /// <summary>
        /// 장비의 Name별 Port정보 그룹박스 생성시 facePanel에 추가할 사용자 정의 컨트롤들
        /// NotNullPorts를 Name별로 정렬하여 컨트롤의 개체파라메터로 전달이 필요한 프로퍼티
        /// </summary>
        [IgnoreDiff]
        public SortableBindingList<ItemsPortDic> PortDic { get { return GetPortDic(); } set { _PortDic = value; } }
        /// <summary>
        /// Reading PortDic can add a default Vlan entry here and overwrites every entry's DeviceID,
        /// so even a read changes this list.
        /// </summary>
        private SortableBindingList<ItemsPortDic> _PortDic = new SortableBindingList<ItemsPortDic>();

        /// <summary>
        /// 장비 실제크기 (사용자 표시용 문자형 반환)
        /// </summary>
        public string UnitSizeText { get { return _UnitSize.ToString("F1"); } set { SetUnitSizeText(value); } }
        /// <summary>
        /// 장비 실제크기 (실제 저장용 실수형 반환)
        /// 실수형은 0.5까지만 표현
        /// </summary>
        public float UnitSize { get { return _UnitSize; } set { SetUnitSize(value); } }
        /// <summary>
        /// Starts at 1, the lowest size kept. The setter rounds to half units and ignores results
        /// outside 1 to ItemsRack.MAX_UNITS, keeping the old value. For example, 2.2 stores 2, 2.5
        /// stores 2.5, 2.7 stores 3, and 0.6 rounds to 0.5, which is ignored. UnitSizeText shows
        /// one decimal, so 3 reads "3.0", and text that does not parse is ignored.
        /// </summary>
        private float _UnitSize = 1;

        /// <summary>
        /// 기기유형 - Rack여부 판단
        /// cfg에서 데이터를 읽어 Rack(L1 Device에 해당)일 경우에만 true
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsL1device { get { return cfg.GetIsL1Device(ObjType); } }

        #region PrivateMethods

        /// <summary>
        /// DeviceName 중복 유무 검증 후 할당
        /// </summary>
        /// <remarks>true/false에 대한 실제 이벤트는 SVM에 위임</remarks>
        private void SetDeviceName(string value)
        {
            // The equal-value check comes first, so a device keeping its own name is not rejected
            // as a duplicate of itself. Any other name already in MDB.DB.DeviceDL is ignored, and
            // the match is case-sensitive.
            if (value == _DeviceName) return;
            else if (value.NotNull() && MDB.DB.DeviceDL.Any(c => c.DeviceName == value)) return;
            else _DeviceName = value;
        }

        /// <summary>
        /// SortableBindingList 클래스에 Sort 적용시 사용되는 자료형에 대한 비교연산.
        /// 사용자 정의 parameter를 이용한 ExtensionsBindingList 클래스 - NormalSort 확장 매쏘드 작동에 필요.
        /// 비우기 항목 여부 판단.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override int NormalCompare<T>(T item)
        {
            // item must be an ItemsDevice; otherwise i is null and reading i.IsVacant can throw.
            ItemsDevice i = item as ItemsDevice;
            if (IsVacant && i.IsVacant) return 0;
            else if (IsVacant) return 1;
            else if (i.IsVacant) return -1;
            // Two occupied devices compare equal, so this sets no order among them.
            return 0;
        }

        /// <summary>
        /// 포트 그룹 parameter 값 반환
        /// 비어있지 않은 항목이 없을 경우 기본 Vlan 항목 추가
        /// </summary>
        /// <returns></returns>
        private SortableBindingList<ItemsPortDic> GetPortDic()
        {
            //외부 Thread를 이용해 장비에 접속 중인 경우 파라메터 값을 수정하지 않음.
            if (SVM.IsInternalDoing) return _PortDic;

            //비어있지 않은 항목이 없을 경우 기본 Vlan 항목 추가
            if (_PortDic.Count(c => !c.IsVacant) == 0)
            {
                // Added only when no entry is non-vacant, and never while SVM.IsInternalDoing is
                // set.
                _PortDic.Add(new ItemsPortDic()
                {
                    ShortName = "v",
                    FullName = "Vlan"
                });
            }

            //포트 상세보기 Custom group Control의 개체 생성을 위해 DeviceID(부모 Key) 설정
            _PortDic.ForEach(c => c.DeviceID = ID);
            return _PortDic;
        }

        /// <summary>
        /// UnitSize 현실화(0.5 단위까지만 표현)
        /// </summary>
        /// <param name="value"></param>
        private void SetUnitSize(float value)
        {
            //소수점 이하 버림
            float s = (float)Math.Floor(value);

            //기존 수치와 다를 경우, 즉, 소수점이 있을경우
            if (s != value)
            {
                //소수점 이하 수치 계산
                float m = value - s;

                //소수점 이하 수치가 [0.3 < x < 0.7] 범위일 경우
                if (0.3 < m && m < 0.7) s += 0.5f;
                //소수점 이하 수치가 [0.7 <= x] 범위일 경우
                else if (0.7 <= m) s++;
            }

            //[1 <= x <= ItemsRack.MAX_UNITS]만 저장.
            if (1 <= s && s <= ItemsRack.MAX_UNITS) _UnitSize = s;
        }

        /// <summary>
        /// Set UnitSize
        /// </summary>
        /// <param name="value">float으로 변환 가능할 경우 유효</param>
        private void SetUnitSizeText(string value) { if (float.TryParse(value, out float f)) UnitSize = f; }
        #endregion
    }
}
