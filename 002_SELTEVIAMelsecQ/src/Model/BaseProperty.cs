using System;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable()]

    public class BaseProperty
    {
        //PropertyGrid에서 Property가 바뀌었을때 if(PropertyGridRefresh != null) PropertyGridRefresh();를 해 주어서 
        //PropertyGrid에 설정되었던 EventHandler를 Refresh해줄 수 있도록 한다. 그리고 Refresh시에 꼭 DoPropertyGridRefresh를 실행해 주어야한다. (Refresh 후)
        public Action PropertyGridRefresh;
        public void DoPropertyGridRefresh() { if (PropertyGridRefresh != null) PropertyGridRefresh(); }
    }
}
