using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ROBOTOOLS;
using Server;
using Server.Events;
using Xunit;
using static Server.GlobalVariables;

namespace ROBOTOOLS.Tests
{
    /// <summary>
    /// The tests that use the robot link share the program's one connection to the robot
    /// stand-in, so they run one at a time.
    /// </summary>
    [CollectionDefinition("Robot link", DisableParallelization = true)]
    public class RobotLinkCollection
    {
    }

    [Collection("Robot link")]
    public class RobotLinkTests
    {
        public RobotLinkTests()
        {
            // The program's own start: the main window's view model connects.
            Assert.NotNull(MainWindowViewModel.Instance);
        }

        /// <summary>
        /// Waits for the first event of type T that Publisher raises after action has started.
        /// </summary>
        public static T Wait_for_event<T>(Action action, Func<T, bool> wanted = null) where T : BaseEventArgs
        {
            T received = null;
            ManualResetEventSlim arrived = new ManualResetEventSlim();
            EventHandler<BaseEventArgs> handler = (sender, e) =>
            {
                if (e is T typed && (wanted == null || wanted(typed)) && received == null)
                {
                    received = typed;
                    arrived.Set();
                }
            };
            Publisher.Instance.Raise_custom_event += handler;
            try
            {
                action();
                Assert.True(arrived.Wait(5000), typeof(T).Name + " did not arrive");
                return received;
            }
            finally
            {
                Publisher.Instance.Raise_custom_event -= handler;
            }
        }

        [Fact]
        public void Connect_gives_view_models_the_stand_in_robot_type()
        {
            Assert.True(WeeklyScheduleViewModel.Instance.Robot_connected);
            Assert.Equal(RobotType.FRIDA, WeeklyScheduleViewModel.Instance.Connected_robot_type);
        }

        [Fact]
        public void Telemetry_carries_the_stand_in_ir_detection_where_the_ir_view_reads_it()
        {
            TelemetryResponseEvent telemetry = Wait_for_event<TelemetryResponseEvent>(() => { });
            int telemetry_message_id = Manager.Get_api_message_id("Telemetry", DeviceType.ROBOT);
            List<ApiParameterType> parameters = telemetry.Response_info[telemetry_message_id].api_parameters;
            Assert.Equal(1, parameters[telemetry.Telemetry_data_dictionary["ds_ir_detect_front"]].parameter);
            Assert.Equal(0, parameters[telemetry.Telemetry_data_dictionary["ds_ir_detect_rear"]].parameter);
        }

        [Fact]
        public void Exit_cleanup_ends_the_bridge_and_sets_the_close_event()
        {
            try
            {
                // The calls of App.Application_Exit, but for its wait.
                Manager.Kill_ble_java_script_process();
                Manager.Close_com_port(true);
                Manager.Robot_debug_enable(true, "Application_Exit");
                Manager.Release_excel_file();
                // The reader thread ends only once the bridge process has closed its output.
                Assert.True(Manager.Close_app_auto_reset_event.WaitOne(5000));
                Assert.False(Manager.Robot_connected);
                Assert.False(Manager.Set_robot_date_time());
            }
            finally
            {
                Manager.Connect_robot();
            }
            Assert.True(Manager.Robot_connected);
        }

        [Fact]
        public void Frame_reader_drops_a_frame_with_a_bad_checksum_and_reads_on()
        {
            byte[] bad = Frame.Build(7, new byte[] { 1, 2, 3 });
            bad[bad.Length - 1]++;
            byte[] good = Frame.Build(9, new byte[] { 4, 5 });
            byte[] stream = new byte[] { 0x00, 0x13 }.Concat(bad).Concat(good).ToArray();

            // The good frame arrives in two reads.
            Frame reader = new Frame();
            List<Frame> frames = reader.Read(stream, stream.Length - 2);
            frames.AddRange(reader.Read(stream.Skip(stream.Length - 2).ToArray(), 2));

            Frame frame = Assert.Single(frames);
            Assert.Equal(9, frame.Message_id);
            Assert.Equal(new byte[] { 4, 5 }, frame.Payload);
        }
    }
}
