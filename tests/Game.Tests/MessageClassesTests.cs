/*
 * Checks that protobuf request messages keep their field values through MessageTools. RoundTrip
 * serializes a message and passes the bytes back as an untyped object plus a length, the same
 * shape a handler gets from the network. V is shorthand for vector values. The test covers scalar
 * fields, nested messages, repeated lists of vectors, strings and ints, and messages with no
 * fields set.
 */
using Message;
using ProtoBuf;
using Xunit;

/// <summary>
/// Every request the services build goes through MessageTools.Serialize and comes back through
/// MessageTools.deserialize with its fields. One grouped test for all of them.
/// MessageTools reuses two static streams, so every test class that calls it must sit in this one
/// collection (MessageToolsTests too): xunit runs different collections in parallel.
/// </summary>
[Collection("MessageTools")]
public class MessageClassesTests
{
    /// <summary>
    /// Returns a new instance built from the bytes. Asserting on it therefore shows the fields
    /// passed through serialization and were not read from the original object.
    /// </summary>
    static T RoundTrip<T>(T msg) where T : IExtensible
    {
        byte[] bytes = MessageTools.Serialize(msg);
        // Handlers pass the network buffer as an object with its length, so do the same here.
        object content = bytes;
        // The length tells deserialize how many bytes of the buffer belong to the message; here
        // that is the whole array.
        return MessageTools.deserialize<T>(content, bytes.Length);
    }

    /// <summary>
    /// Builds the vector message used by path, position and direction fields.
    /// </summary>
    static KVector3 V(float x, float y, float z)
    {
        return new KVector3 { x = x, y = y, z = z };
    }

    [Fact]
    public void EveryRequestTheServicesBuildRoundTrips()
    {
        // CMapService
        var startMove = new ReqStartMove();
        // Repeated nested messages keep their order, so paths[1] is the second point added and its
        // z reads 4.5.
        startMove.paths.Add(V(1f, 0f, 2f));
        startMove.paths.Add(V(3f, 0f, 4.5f));
        var startMoveBack = RoundTrip(startMove);
        Assert.Equal(2, startMoveBack.paths.Count);
        Assert.Equal(4.5f, startMoveBack.paths[1].z);

        // Two nested vector fields on one message; one value from each is checked.
        var stopMove = RoundTrip(new ReqStopMove { stopPos = V(7f, 0f, 8f), direction = V(0f, 0f, 1f) });
        Assert.Equal(7f, stopMove.stopPos.x);
        Assert.Equal(1f, stopMove.direction.z);

        var fly = new ReqFly { entityId = 42 };
        fly.roads.Add(V(0f, 0f, 0f));
        fly.roads.Add(V(10f, 5f, 10f));
        var flyBack = RoundTrip(fly);
        Assert.Equal(42, flyBack.entityId);
        Assert.Equal(5f, flyBack.roads[1].y);

        Assert.Equal(9001, RoundTrip(new ReqUseTransfroGate { gateEntityId = 9001 }).gateEntityId);

        // CBattleService
        var useSkill = RoundTrip(new ReqUseSkill { skillID = "10101", selectTarget = 77, dir = V(0f, 0f, -1f) });
        Assert.Equal("10101", useSkill.skillID);
        Assert.Equal(77, useSkill.selectTarget);
        Assert.Equal(-1f, useSkill.dir.z);
        Assert.Equal(5, RoundTrip(new ReqPickupGoods { entityId = 5 }).entityId);
        Assert.Equal(6, RoundTrip(new ReqReviveNormal { entityId = 6 }).entityId);
        Assert.Equal(7, RoundTrip(new ReqReviveUseProp { entityId = 7 }).entityId);

        // CCollectionService
        Assert.Equal(313, RoundTrip(new ReqStartCollection { entityId = 313 }).entityId);

        // ChatService
        var chat = new KChatData { senderId = "r1", name = "Ann", receiverId = "r2", strContent = "hello", channel = 3, isShowMsg = true };
        // A nested message whose bool is true and whose channel is 3; both must survive alongside
        // the text.
        var sendData = RoundTrip(new ReqSendData { data = chat });
        Assert.Equal("hello", sendData.data.strContent);
        Assert.Equal(3, sendData.data.channel);
        Assert.True(sendData.data.isShowMsg);

        var invite = new ReqInviteTeam();
        invite.roleIds.Add("role-9");
        // A repeated string field with one element.
        Assert.Equal("role-9", RoundTrip(invite).roleIds[0]);

        var inject = new ReqInjectTeam();
        inject.teamIds.Add(12);
        // A repeated int field with one element.
        Assert.Equal(12, RoundTrip(inject).teamIds[0]);

        Assert.Equal("bad", RoundTrip(new ReqPullinBlacklist { roleId = "bad" }).roleId);
        Assert.Equal("good", RoundTrip(new ReqPushoutBlacklist { roleId = "good" }).roleId);
        // A request with no fields set; this only checks that deserialize still yields an
        // instance.
        Assert.NotNull(RoundTrip(new ReqUseTrumpet()));

        // FriendsService
        var stranger = RoundTrip(new ReqAddStranger { strangerRoleId = "s1", isPrivateChat = true });
        Assert.Equal("s1", stranger.strangerRoleId);
        Assert.True(stranger.isPrivateChat);
        Assert.Equal("f1", RoundTrip(new ReqRemoveFriend { roleId = "f1" }).roleId);
        Assert.Equal("b1", RoundTrip(new ReqAddBlacklist { roleId = "b1" }).roleId);
        Assert.Equal("b2", RoundTrip(new ReqRemoveBlacklist { friendRoleID = "b2" }).friendRoleID);
        Assert.Equal("s2", RoundTrip(new ReqRemoveStranger { friendRoleId = "s2" }).friendRoleId);
        Assert.Equal("a1", RoundTrip(new ReqApplyAddFriend { roleID = "a1" }).roleID);
        Assert.Equal("Bob", RoundTrip(new ReqApplyAddFriendByName { roleName = "Bob" }).roleName);
        Assert.NotNull(RoundTrip(new ReqFriendsRecommended()));

        var handle = new ReqHandleApply { isApply = true };
        handle.roleIds.Add("x1");
        handle.roleIds.Add("x2");
        var handleBack = RoundTrip(handle);
        Assert.True(handleBack.isApply);
        // ToArray lets Equal compare the repeated list element by element, in order.
        Assert.Equal(new[] { "x1", "x2" }, handleBack.roleIds.ToArray());
    }
}
