using UnityEngine;
using dordetec;


public delegate void ExecAction();

namespace dordetec
{
    public class CompositeNode
    {
        public string name = string.Empty;   //Node의 이름, debug용 기능이다.
        public int ID;  //compisite 노드 아이디.
        public ExecAction Execute;

        public CompositeNode()
        {

        }

        //해당 Composit Node에 대하여 자신이 완료한 작업에 대하여 처리후 Success, Failure, Running 중 하나를 리턴한다.
        public virtual RunStatus Update()
        {
            // The base node does no work and reports Failure; derived nodes override Update to
            // return their own status.
            return RunStatus.Failure;
        }
    }
}
