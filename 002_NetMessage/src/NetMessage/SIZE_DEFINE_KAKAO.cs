/*
 * A second group of public const size limits, read through the class name; its constructor is
 * empty and holds no state.
 */
namespace NetMessage {
    public class SIZE_DEFINE_KAKAO {
        public const int MAX_ACCESSTOKEN_SIZE = 128;
        public const int MAX_SDK_VER_SIZE = 8;
        public const int MAX_PICTUREURL_SIZE = 128;
        public const int MAX_KAKAO_FRIEND_COUNT = 100;
        public const int MAX_KAKAO_FRIEND_DEVIDED_COUNT = 30;
        public SIZE_DEFINE_KAKAO() {
        }
    }
}
