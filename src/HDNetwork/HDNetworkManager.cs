/*
 * Declares NetworkCallBack, a void callback that reports a single bool result.
 */
using UnityEngine;
using LitJson;

namespace HDNetwork
{
    public delegate void NetworkCallBack(bool bResult);
}
