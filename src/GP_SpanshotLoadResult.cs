/*
 * Pairs a result code, which is passed to the base class, with a snapshot stored later through
 * SetSnapShot; it is null until then.
 */
using UnityEngine;

public class GP_SpanshotLoadResult : GooglePlayResult {

    
    private GP_Snapshot _snapshot;

    public GP_SpanshotLoadResult(string code):base(code) {

    }

    public void SetSnapShot(GP_Snapshot s) {
        _snapshot = s;
    }

    public GP_Snapshot Snapshot {
        get {
            return _snapshot;
        }
    }
}
