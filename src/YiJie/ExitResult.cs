/*
 * Holds the string result codes describing how an exit request is handled.
 */
using UnityEngine;

namespace YiJie
{
    public class ExitResult
    {
        public const string SDKEXIT = "0"; //sdk处理退出
        public const string SDKEXIT_NO_PROVIDE = "1"; //sdk未提供退出功能
    }
}
