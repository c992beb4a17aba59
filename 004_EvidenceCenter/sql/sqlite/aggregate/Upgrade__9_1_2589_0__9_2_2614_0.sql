UPDATE DbVersion SET Major = 9, Minor = 2, Build = 2614;
