/*
 * Checks three things against the loaded tables and the UI root: city queue bookkeeping, local
 * reminder caching and production buffs. Queues go in through QueueListManage and are read back by
 * id, by type and as one list. Reminders go through PushSdkUtil into a per-user PlayerPrefs key
 * that holds a JSON array. Buffs are set by id and read back as flat and percent totals. The queue
 * test clears the list at both ends so its queues do not reach other tests.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class QueueRuleTests
{
    /// <summary>
    /// Both calls return early after their first run in the process, so every test class can make
    /// them without reloading anything.
    /// </summary>
    public QueueRuleTests()
    {
        GameFiles.LoadTables();
        Frames.EnsureUI();
    }

    /// <summary>
    /// Builds a science queue whose item id equals its queue id, started ten seconds ago and ending
    /// left seconds after the server clock; a negative left gives a queue already past its end,
    /// e.g. left -5 makes endTime now - 5.
    /// </summary>
    static response.UserQueue Queue(int qid, int left, string endHelp = "")
    {
        int now = (int)GlobalData.GetServerTimeSecond();
        return new response.UserQueue { qid = qid, type = (int)PROCESS_TYPE.PROCESS_TYPE_Science, itemId = qid, startTime = now - 10, endTime = now + left, finishTime = now + left, lastTime = left, endHelpInfo = endHelp };
    }

    [Fact]
    public void QueuesUpdateInPlaceAndOnlyRunningOnesAreListed()
    {
        QueueListManage.Clear();
        QueueListManage.UpdateAddQueue(Queue(1, 100));
        QueueItem item = QueueListManage.SearchQueueByID(1);
        // A second update with the same qid must refresh the existing QueueItem rather than add
        // one, so the held reference is compared by identity.
        QueueListManage.UpdateAddQueue(Queue(1, 50));
        Assert.Same(item, QueueListManage.SearchQueueByID(1));
        // The range 48..51 allows for the server second rolling over between building the queue
        // and reading its left time.
        Assert.InRange(item.m_leftTime, 48, 51);
        // Finished on arrival: not listed, and its end message never shows.
        QueueListManage.UpdateAddQueue(Queue(2, -5, "Done before"));
        Assert.Equal(new[] { 1 }, QueueListManage.GetQueueList(PROCESS_TYPE.PROCESS_TYPE_Science).Select(q => q.m_qID));
        Assert.Equal(new[] { 1 }, QueueListManage.GetAllQueueList().Select(q => q.m_qID));
        // 1.2 seconds of frames gives any end message time to be built under the centre anchor
        // before the labels are searched.
        Frames.Run(1.2f);
        Assert.DoesNotContain(UIManager.Instance.m_anchorCenter.GetComponentsInChildren<UILabel>(), l => l.text == "Done before");
        // A finished training queue not seen before has no earlier data for its message, and is kept.
        QueueListManage.UpdateUserQue(new response.UserQueue { qid = 3, type = (int)PROCESS_TYPE.PROCESS_TYPE_Army_Training, itemId = 11, amount = 5, pushState = (int)QuePushState.FINISH });
        Assert.NotNull(QueueListManage.SearchQueueByID(3));
        QueueListManage.Clear();
    }

    [Fact]
    public void RemindersAreKeptByIdUpToFortyAndExpiredOnesLeftOut()
    {
        // Reminders are cached under a key prefixed by the user id, so user 42 uses
        // 42_push_local_cache; the key is emptied before InitLocalCache so the test starts with
        // nothing saved.
        GlobalData.m_userInfo = new RPGUserInfo { userID = 42 };
        PushSdkUtil.initPushSDK();
        PlayerPrefs.SetString("42_push_local_cache", "");
        PushSdkUtil.InitLocalCache();
        PushSdkUtil.localNotify("7001", "first", 100);
        // The same push type 7001 replaces the earlier entry, so one entry remains and it carries
        // the later message.
        PushSdkUtil.localNotify("7001", "again", 200);
        JsonData saved = JsonMapper.ToObject(PlayerPrefs.GetString("42_push_local_cache"));
        Assert.Equal(1, saved.Count);
        Assert.Equal("again", (string)saved[0]["message"]);

        // 45 new ids plus 7001 make 46 entries; only 40 are saved, ordered by delay, so the six
        // with the largest delays, id39 to id44, are dropped.
        for (int i = 0; i < 45; i++) PushSdkUtil.localNotify("id" + i, "m" + i, 1000 + i);
        saved = JsonMapper.ToObject(PlayerPrefs.GetString("42_push_local_cache"));
        Assert.Equal(40, saved.Count);
        // The latest are dropped: 7001 (200 s) and id0..id38 stay.
        Assert.Equal(new[] { "7001" }.Concat(Enumerable.Range(0, 39).Select(i => "id" + i)), Enumerable.Range(0, 40).Select(i => (string)saved[i]["pushType"]));

        // A reminder whose end has passed is left out of what is saved.
        PlayerPrefs.SetString("42_push_local_cache", "[{\"message\":\"old\",\"pushType\":\"9\",\"endTime\":1}]");
        PushSdkUtil.InitLocalCache();
        // Cancelling an id that is not cached still writes the cache back; with its only entry
        // expired, the saved value becomes the empty string.
        PushSdkUtil.cancelLocalNotify("nothing");
        Assert.Equal("", PlayerPrefs.GetString("42_push_local_cache"));
    }

    [Fact]
    public void BuffsAddFlatValuesScaledByTheirPercents()
    {
        // Buff 21009 feeds train speed for army type 9 and 14001 feeds trap capacity; a percent
        // buff's val is in ten-thousandths, so 2500 reads as 0.25.
        ProductBufferManage.UpdateProductBuffer(new common.BuffInfo { buffId = 21009, val = 2500 });
        ProductBufferManage.UpdateProductBuffer(new common.BuffInfo { buffId = 14001, val = 500 });
        float percent;
        long flat;
        // Train speed has no flat part, so the return is 0; the out percent is 1 plus the
        // fraction, 1 + 2500 / 10000 = 1.25, while GetBufferPercent returns the fraction alone.
        Assert.Equal(0, ProductBufferManage.GetProductBufferByID(BufferType.TRAIN_SPEED, "ArmyType", 9, out percent, out flat));
        Assert.Equal(1.25f, percent);
        Assert.Equal(0.25f, ProductBufferManage.GetBufferPercent(BufferType.TRAIN_SPEED, "ArmyType", 9));
        Assert.Equal(500, ProductBufferManage.GetProductBufferByID(BufferType.TRAP_CAPACITY, "", 0));
        // value_type 1 is flat: GetBufferPercent counts only value_type 10000.
        Assert.Equal(0f, ProductBufferManage.GetBufferPercent(BufferType.TRAP_CAPACITY, "", 0));
        // A second update of buff 14001 replaces its value rather than adding to it, giving 800
        // rather than 1300.
        ProductBufferManage.UpdateProductBuffer(new common.BuffInfo { buffId = 14001, val = 800 });
        Assert.Equal(800, ProductBufferManage.GetProductBufferByID(BufferType.TRAP_CAPACITY, "", 0));
    }
}
